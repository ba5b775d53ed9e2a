    /// <summary>
    /// Pairs an integer value with a text string, both set by the constructor.
    /// </summary>
    public class MountArriute
    {
        public string str;
        public int value;

        public MountArriute(int ca, string st)
        {
            this.value = ca;
            this.str = st;
        }
    }
