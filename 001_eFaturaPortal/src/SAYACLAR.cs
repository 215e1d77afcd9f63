namespace eFaturaPortal
{
    using System;
    
    /// <summary>
    /// A counter row: TABLENAME names the counter, SIRANO holds the next number to give out.
    /// </summary>
    public class SAYACLAR
    {
        public string TABLENAME { get; set; }
        public Nullable<int> SIRANO { get; set; }
    }
}
