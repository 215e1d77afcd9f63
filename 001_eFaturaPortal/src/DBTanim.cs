/*
 * Holds one database connection definition as mutable properties: server, port, database, user
 * name and password, plus a reference number and description.
 */
using System;

namespace eFaturaPortal
{
    /// <summary>
    /// Lets runtime serializers persist instances, including the password field.
    /// </summary>
    [Serializable]
    public class DbTanım
    {
        public int Ref { get; set; }
        public string Tanımı { get; set; }
        public string Sunucu { get; set; }
        public int Port { get; set; }
        public string VeriTabanı { get; set; }
        public string KullanıcıAdı { get; set; }
        public string Parola { get; set; }

        public DbTanım()
        {
        }
    }
}
