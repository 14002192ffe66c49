/*
 * Carries no fields. writing and reading just return true, which leaves getId's fixed number as
 * the only thing that tells this message apart.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPlotBlackRoomEnterMessage:Message{
        public ResPlotBlackRoomEnterMessage(){
        }
        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 700057;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            return true;
        }
    }
}
