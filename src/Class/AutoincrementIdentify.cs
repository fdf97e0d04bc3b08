/*
 * Hands out increasing long IDs from one shared instance. Each read of NewID returns the current
 * counter and then advances it, so reads give 1, 2, 3 until Clear resets the counter to 1.
 */
namespace draftmng
{
    class AutoincrementIdentify
    {
        const long START_ID = 1;

        private static AutoincrementIdentify _instance = null;

        private long _identify = START_ID;
        public AutoincrementIdentify() { }

        public long NewID
        {
            get
            {
                long ret = _identify;
                _identify++;
                return ret;
            }
        }

        public void Clear()
        {
            _identify = START_ID;
        }

        static public AutoincrementIdentify Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AutoincrementIdentify();
                return _instance;
            }
            // The setter can replace or null the shared instance; after null, the next get builds
            // a fresh one that starts again at 1.
            set
            {
                _instance = value;
            }
        }



    }
}
