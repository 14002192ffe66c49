/*
 * Maps one UI camera record onto properties: an int id plus five string columns for the camera and
 * model settings. Each string is kept only as an index from ReadStringIdx and resolved through
 * GetString on every get, unless a non-null value set through the property shadows it.
 */
using MU.Data.Config;
namespace MU.Data.Config
{
    public class CUiCamera: CfgBean
    {
        public static string TableName = "q_ui_camera";

        public int q_id
        {
            get
            {
                return _q_id;
            }
            set
            {
                _q_id = value;
            }
        }

        /// <summary>
        /// Each value is returned as raw text. Nothing in this class splits or converts it into
        /// numbers, so any parsing is left to callers.
        /// </summary>
        public string q_camera_deviation
        {
            get
            {
                return _q_camera_deviation == null? GetString(idx_q_camera_deviation): _q_camera_deviation;
            }
            set
            {
                _q_camera_deviation = value;
            }
        }

        public string q_camera_rotating
        {
            get
            {
                return _q_camera_rotating == null? GetString(idx_q_camera_rotating): _q_camera_rotating;
            }
            set
            {
                _q_camera_rotating = value;
            }
        }

        /// <summary>
        /// The camera and model columns each have their own index field, so overriding one never
        /// affects another.
        /// </summary>
        public string q_model_deviation
        {
            get
            {
                return _q_model_deviation == null? GetString(idx_q_model_deviation): _q_model_deviation;
            }
            set
            {
                _q_model_deviation = value;
            }
        }

        public string q_model_rotating
        {
            get
            {
                return _q_model_rotating == null? GetString(idx_q_model_rotating): _q_model_rotating;
            }
            set
            {
                _q_model_rotating = value;
            }
        }

        public string q_proportion
        {
            get
            {
                return _q_proportion == null? GetString(idx_q_proportion): _q_proportion;
            }
            set
            {
                _q_proportion = value;
            }
        }

        private int _q_id;

        private int idx_q_camera_deviation;
        private string _q_camera_deviation;

        private int idx_q_camera_rotating;
        private string _q_camera_rotating;

        private int idx_q_model_deviation;
        private string _q_model_deviation;

        private int idx_q_model_rotating;
        private string _q_model_rotating;

        private int idx_q_proportion;
        private string _q_proportion;

        /// <summary>
        /// After the id, all five reads are string indexes, in the order camera deviation, camera
        /// rotating, model deviation, model rotating and proportion. Reordering these lines would
        /// silently swap the texts between properties.
        /// </summary>
        protected override bool reading()
        {
            _q_id = readInt();
            idx_q_camera_deviation = ReadStringIdx();
            idx_q_camera_rotating = ReadStringIdx();
            idx_q_model_deviation = ReadStringIdx();
            idx_q_model_rotating = ReadStringIdx();
            idx_q_proportion = ReadStringIdx();
            return true;
        }
    }
}
