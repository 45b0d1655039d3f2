namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// A message storage of the modem as +CPMS reports it: its name ("SM", "ME", ...) and how many
    /// of its places are used out of the total.
    /// </summary>
    public class MemoryStorage
    {
        private MemoryStorageType type;
        private string name;
        private int used;
        private int total;

        public MemoryStorage(MemoryStorageType type, string name, int used, int total)
        {
            this.type = type;
            this.name = name;
            this.used = used;
            this.total = total;
        }

        public MemoryStorageType Type
        {
            get { return type; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Used
        {
            get { return used; }
            set { used = value; }
        }

        public int Total
        {
            get { return total; }
            set { total = value; }
        }
    }
}
