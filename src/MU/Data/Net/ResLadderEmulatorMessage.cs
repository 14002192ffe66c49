/*
 * Carries two LadderEmulator beans, red then blue; writing passes them to writeBean in that order,
 * and reading fills them with readBean in the same order.
 */
using System;

namespace MU.Data.Net
{
    public class ResLadderEmulatorMessage : Message
    {
        private LadderEmulator _red;
        private LadderEmulator _blue;

        public ResLadderEmulatorMessage()
        {
        }

        public LadderEmulator red
        {
            get { return _red; }
            set { _red = value; }
        }

        public LadderEmulator blue
        {
            get { return _blue; }
            set { _blue = value; }
        }

        protected override bool writing()
        {
            // Order decides identity: the first bean read becomes red, so swapping these calls
            // would swap the two sides on the reading end.
            this.writeBean(red);
            this.writeBean(blue);

            return true;
        }

        public override int getId()
        {
            return 812103;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            red = readBean<LadderEmulator>();
            blue = readBean<LadderEmulator>();

            return true;
        }
    }
}
