/*
 * Holds one record's worth of contact, address, tax and currency fields as plain mutable
 * properties. Each property is a get/set pair over its own private field, with no validation,
 * conversion or change notification. Callers fill an instance by setting properties in any order
 * and read them back unchanged. Nothing here is computed from other members.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace eFaturaPortal
{
    public class VW_ECARI
    {
        /// <summary>
        /// CARIID is a non-nullable int, so an instance that was never assigned reports 0 rather
        /// than null, and code reading it cannot tell an unset value from a real 0.
        /// </summary>
        private int cariId;
        private string kodu;
        private string unvani;
        private string adres1;
        private string adres2;
        private string adres3;
        private string alanKodu;
        private string ulke;
        private string vd;
        private string vdNo;
        private string tel1;
        private string tel2;
        private string fax;
        private string email;
        private string doviz;
        /// <summary>
        /// Unlike CARIID, this value can be null, so readers must check HasValue before using it.
        /// Every string field also starts out as null, not empty.
        /// </summary>
        private Nullable<int> oSuresi;
        private string muhKodu;

        public int CARIID
        {
            get { return cariId; }
            set { cariId = value; }
        }

        public string KODU
        {
            get { return kodu; }
            set { kodu = value; }
        }

        public string UNVANI
        {
            get { return unvani; }
            set { unvani = value; }
        }

        public string ADRES1
        {
            get { return adres1; }
            set { adres1 = value; }
        }

        public string ADRES2
        {
            get { return adres2; }
            set { adres2 = value; }
        }

        public string ADRES3
        {
            get { return adres3; }
            set { adres3 = value; }
        }

        public string ALANKODU
        {
            get { return alanKodu; }
            set { alanKodu = value; }
        }

        public string ULKE
        {
            get { return ulke; }
            set { ulke = value; }
        }

        public string VD
        {
            get { return vd; }
            set { vd = value; }
        }

        public string VDNO
        {
            get { return vdNo; }
            set { vdNo = value; }
        }

        public string TEL1
        {
            get { return tel1; }
            set { tel1 = value; }
        }

        public string TEL2
        {
            get { return tel2; }
            set { tel2 = value; }
        }

        public string FAX
        {
            get { return fax; }
            set { fax = value; }
        }

        public string EMAIL
        {
            get { return email; }
            set { email = value; }
        }

        public string DOVIZ
        {
            get { return doviz; }
            set { doviz = value; }
        }

        /// <summary>
        /// The setter accepts null and any int, including negatives, because no range is enforced
        /// here.
        /// </summary>
        public Nullable<int> OSURESI
        {
            get { return oSuresi; }
            set { oSuresi = value; }
        }

        public string MUHKODU
        {
            get { return muhKodu; }
            set { muhKodu = value; }
        }
    }
}
