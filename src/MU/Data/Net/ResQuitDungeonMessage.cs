/*
 * Response with no fields. writing and reading each return true at once, so only the fixed number
 * from getId identifies it.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResQuitDungeonMessage:Message{
        public ResQuitDungeonMessage(){
        }
        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 700034;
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
