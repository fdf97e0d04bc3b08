/*
 * Base dialog for drawing lots: callers pass the team, owner table, player id and entering owner
 * ids in, and read the drawn owner id back from LotOwner.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace draftmng
{
    public class LotFormBase : Form
    {
        protected long _pid;
        protected List<long> _entryOwners;
        protected Team _team;
        protected DraftOwner _draftOwners;

        /// <summary>
        /// Drawn owner id; -1 means no owner has been drawn.
        /// </summary>
        protected long _lotOwner;


        public long Player
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public List<long> EntryOwners
        {
            get { return _entryOwners; }
            set { _entryOwners = value; }
        }

        public Team Team
        {
            get { return _team; }
            set { _team = value; }
        }

        public DraftOwner DraftOwners
        {
            get { return _draftOwners; }
            set { _draftOwners = value; }
        }

        public long LotOwner { get { return _lotOwner; } }

        public LotFormBase() : base()
        {
            _lotOwner = -1;
        }

        public DialogResult ShowDialog(Team team, DraftOwner draftOwners, long pid, List<long> entryOwners)
        {
            // Resetting to -1 keeps a reused form from reporting a previous draw when this one is
            // cancelled or closed early.
            _lotOwner = -1;
            Team = team;
            DraftOwners = draftOwners;
            Player = pid;
            EntryOwners = entryOwners;

            return this.ShowDialog();
        }
    }
}
