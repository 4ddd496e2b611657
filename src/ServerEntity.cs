namespace BasketballHelper
{
    public class ServerEntity
    {
        public string ServerURL { get; set; }
        public string ServerName { get; set; }

        public override string ToString()
        {
            return this.ServerName;
        }
    }
}
