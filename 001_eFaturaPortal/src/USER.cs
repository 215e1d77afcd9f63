namespace eFaturaPortal
{
    /// <summary>
    /// A user of the hotel program, as the login check reads it.
    /// </summary>
    public class USER
    {
        public string USERNAME { get; set; }
        public string PASSWORD { get; set; }
    }
}
