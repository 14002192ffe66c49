using MU.Entity.Motor;
using MU.Scence.Battle.EntityView;

namespace MU.Scence.Plot
{
    /// <summary>
    /// The hero's view inside a plot fight: a user view driven by PlotMotor (the plot joystick and
    /// taps) that walks locally without telling the server.
    /// </summary>
    public class PlotPlayerView : UserView
    {
        private EntityFightView m_Target;

        /// <summary>
        /// The monster the hero fights now.
        /// </summary>
        public EntityFightView V_Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        public PlotMotor V_PlotMotor
        {
            get { return m_Motor as PlotMotor; }
        }

        protected override BaseMotor CreateMotor()
        {
            // Moves inside a plot are not sent to the server.
            IsPreviewMode = true;
            PlotMotor motor = gameObject.AddComponent<PlotMotor>();
            motor.F_InitEventCallBack();
            // The walk's arrival runs the move's callback (F_Move's V_ReachAction), as the user's motor does.
            motor.OnTraceReach += OnTraceReach;
            return motor;
        }

        protected override void OnDestroy()
        {
            PlotMotor motor = V_PlotMotor;
            if (motor != null)
            {
                motor.F_DelEventCallBack();
            }
            base.OnDestroy();
        }

        public void F_Stop()
        {
            F_StopMove();
        }

        public bool F_ChangeToStand()
        {
            return F_ChangeToStand(string.Empty);
        }

        public bool F_ChangeToMove()
        {
            return F_ChangeToMove(string.Empty);
        }
    }
}
