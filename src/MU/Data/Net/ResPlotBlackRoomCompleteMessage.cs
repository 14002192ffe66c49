/*
 * Response with no payload. writing and reading move no data and simply return true, so the
 * message is known only by the number getId returns.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPlotBlackRoomCompleteMessage:Message{
        public ResPlotBlackRoomCompleteMessage(){
        }
        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 700058;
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
