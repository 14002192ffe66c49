/*
 * Serializes an integer rounds, a short-prefixed list of integers in victorys, and then six
 * integers: gameVictory, score, scoreAdd, ladderScore, ladderScoreAdd and ladderPoint. reading
 * takes rounds, the count, that many ints and the six scalars in the same order that writing emits
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResLadderRoundVictoryMessage : Message
    {
        /// <summary>
        /// rounds and the victorys count are separate values, and the code does not require them to
        /// match, so a message may say 3 rounds yet carry a list of 2.
        /// </summary>
        private Int32 _rounds;
        private List<Int32> _victorys = new List<Int32>();
        private Int32 _gameVictory;
        /// <summary>
        /// Each score has an Add field beside it, score with scoreAdd and ladderScore with
        /// ladderScoreAdd; all are plain Int32 values, and no sum or difference is computed here.
        /// </summary>
        private Int32 _score;
        private Int32 _scoreAdd;
        private Int32 _ladderScore;
        private Int32 _ladderScoreAdd;
        private Int32 _ladderPoint;

        public ResLadderRoundVictoryMessage()
        {
        }

        public Int32 rounds
        {
            get { return _rounds; }
            set { _rounds = value; }
        }

        public List<Int32> victorys
        {
            get { return _victorys; }
            set { _victorys = value; }
        }

        public Int32 gameVictory
        {
            get { return _gameVictory; }
            set { _gameVictory = value; }
        }

        public Int32 score
        {
            get { return _score; }
            set { _score = value; }
        }

        public Int32 scoreAdd
        {
            get { return _scoreAdd; }
            set { _scoreAdd = value; }
        }

        public Int32 ladderScore
        {
            get { return _ladderScore; }
            set { _ladderScore = value; }
        }

        public Int32 ladderScoreAdd
        {
            get { return _ladderScoreAdd; }
            set { _ladderScoreAdd = value; }
        }

        public Int32 ladderPoint
        {
            get { return _ladderPoint; }
            set { _ladderPoint = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.rounds);
            // victorys holds raw ints written with writeInt rather than beans, so each element
            // uses the same call as the scalar fields; a list of [1, 0, 1] writes count 3 and then
            // three ints.
            this.writeShort((short)victorys.Count);
            for (int _i = 0; _i < victorys.Count; _i++)
            {
                this.writeInt(victorys[_i]);
            }
            this.writeInt(this.gameVictory);
            this.writeInt(this.score);
            this.writeInt(this.scoreAdd);
            this.writeInt(this.ladderScore);
            this.writeInt(this.ladderScoreAdd);
            this.writeInt(this.ladderPoint);

            return true;
        }

        public override int getId()
        {
            return 812101;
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
            rounds = this.readInt();
            int victorys_sz = this.readShort();
            for (short _i = 0; _i < victorys_sz; _i++)
            {
                victorys.Add(readInt());
            }
            gameVictory = this.readInt();
            score = this.readInt();
            scoreAdd = this.readInt();
            ladderScore = this.readInt();
            ladderScoreAdd = this.readInt();
            ladderPoint = this.readInt();

            return true;
        }
    }
}
