/*
 * Response 752200 carries a status, the current time, an expiry time, the open and end times of
 * two stages, and a list of Matches beans. Writing emits the seven ints in declaration order, then
 * the list count and each bean, and reading takes them back in the same order. All seven ints
 * share one width, so a shifted sequence would still decode and would fill the wrong fields
 * without any error.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class ResGuildAssociationPanelMessage:Message{
        //hide status
        private int _status;

        public int status{
            get{
                return _status;
            }
            set {
                _status = value;
            }
        }
        //hide currentTime
        private int _currentTime;

        public int currentTime{
            get{
                return _currentTime;
            }
            set {
                _currentTime = value;
            }
        }
        //hide expireTime
        private int _expireTime;

        public int expireTime{
            get{
                return _expireTime;
            }
            set {
                _expireTime = value;
            }
        }
        //hide firstStageOpenTime
        private int _firstStageOpenTime;

        /// <summary>
        /// Each stage has an open time and an end time. The code keeps them as independent ints and
        /// does not check that the end comes after the open.
        /// </summary>
        public int firstStageOpenTime{
            get{
                return _firstStageOpenTime;
            }
            set {
                _firstStageOpenTime = value;
            }
        }
        //hide firstStageEndTime
        private int _firstStageEndTime;

        public int firstStageEndTime{
            get{
                return _firstStageEndTime;
            }
            set {
                _firstStageEndTime = value;
            }
        }
        //hide secondStageOpenTime
        private int _secondStageOpenTime;

        public int secondStageOpenTime{
            get{
                return _secondStageOpenTime;
            }
            set {
                _secondStageOpenTime = value;
            }
        }
        //hide secondStageEndTime
        private int _secondStageEndTime;

        public int secondStageEndTime{
            get{
                return _secondStageEndTime;
            }
            set {
                _secondStageEndTime = value;
            }
        }
        //hide matches
        private List<Matches> _matches=new List<Matches>();

        public List<Matches> matches{
            get{
                return _matches;
            }
            set {
                _matches = value;
            }
        }

        protected override bool writing(){
            writeInt(status);
            writeInt(currentTime);
            writeInt(expireTime);
            writeInt(firstStageOpenTime);
            writeInt(firstStageEndTime);
            writeInt(secondStageOpenTime);
            writeInt(secondStageEndTime);
            // With two Matches entries, the body ends with count 2 and then both beans. Each bean
            // holds its own counted match and winner lists.
            writeShort(matches.Count);
            for (int i=0; i<matches.Count; i++){
                    writeBean(matches[i]);
            }
            return true;
        }
        

        public override int getId(){
            return 752200;
        }
                
        public string getQueue(){
            return null;
        }
        
        public string getServer(){
            return null;
        }


        protected override bool reading(){
            
            status=readInt();
            currentTime=readInt();
            expireTime=readInt();
            firstStageOpenTime=readInt();
            firstStageEndTime=readInt();
            secondStageOpenTime=readInt();
            secondStageEndTime=readInt();
            int matchesLength=readShort();
            for(int i=0; i<matchesLength; i++){
            		// Each Matches bean decodes both of its lists before the next bean starts. If
            		// one bean's inner counts disagree with its contents, every later entry is
            		// read from the wrong position.
            		matches.Add(readBean<Matches>());
           	}
            
            return true;
        }
    }
}
