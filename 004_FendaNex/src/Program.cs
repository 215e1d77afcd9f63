/*
 * Signs XML documents, either every .uxml file in one folder or a single input/output pair,
 * through one SignedInfoEnveloped instance. In folder mode each signed file is written as .xml
 * next to its source, the source is deleted, and the folder is zipped into a dated Gonder
 * directory and then removed. Errors are written to standard error only, since standard output is
 * discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.IO.Compression;
using System.Xml.Schema;
using System.Security.Cryptography;
using xmlsig.samples.attributes;

namespace FendaNex
{
    class Program
    {
        static void Main(string[] args)
        {
            SignedInfoEnveloped signer = new SignedInfoEnveloped();

            // All Console.WriteLine progress messages below go nowhere; only Console.Error text is
            // visible.
            Console.SetOut(TextWriter.Null);
            string girdi="";
            string cikti="";
            string pin;
            Boolean hata = false;
            Console.WriteLine("İşlem başlatılıyor...");
            try
            {
                // With no arguments, reading args[0] throws and is handled by the outer catch.
                if (Directory.Exists(args[0]))
                {
                    pin = args[1];
                    List<string> DocumentList = Directory.GetFiles(args[0], "*.uxml").ToList();
                    foreach(string uxml in DocumentList)
                    {
                        Console.WriteLine(uxml + " için imza atılıyor...");
                        // Cuts the five-character ".uxml" extension, so "d\a.uxml" becomes
                        // "d\a.xml".
                        cikti = uxml.Substring(0,uxml.Length-5) + ".xml";
                        signer.createEnvelopedBESWithNewC14NToSignedInfo(uxml, cikti, pin);
                        //Dosyayı temizler.
                        File.Delete(uxml);
                    }

                    //Klasör paketlenip Gonder altına taşınır.
                    if (cikti != "")
                    {
                        FileInfo fi = new FileInfo(cikti);
                        // For a folder C:\P\XML\Batch, this gives C:\P\Gonder\ followed by today's
                        // date in yyyy-MM-dd form and a trailing backslash.
                        string tarih = fi.Directory.Parent.Parent.FullName+"\\Gonder\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
                        if (!Directory.Exists(tarih))
                        {
                            Directory.CreateDirectory(tarih);
                        }
                        string zipFile = tarih + fi.Directory.Name + ".zip";

                        // By now the folder holds the signed .xml files, since each .uxml was
                        // deleted after signing.
                        ZipFile.CreateFromDirectory(args[0], zipFile);
                        fi.Directory.Delete(true);
                    }
                }
                else
                {
                    try
                    {
                        girdi = args[0];
                        cikti = args[1];
                        pin = args[2];
                    }
                    catch
                    {
                        // Fewer than three arguments fall back to fixed paths and PIN and set
                        // hata, which later makes the program pause for a key.
                        girdi = "C:\\eFaturaPaket\\XML\\FATURA2013_09_016.xml";
                        cikti = "C:\\eFaturaPaket\\XML\\imzali.xml";
                        pin = "000000";
                        hata = true;
                    }

                    signer.createEnvelopedBESWithNewC14NToSignedInfo(girdi, cikti, pin);
                }

                if (hata)
                {
                    Console.Error.WriteLine("Tamamlandı");
                }
            }
            catch (Exception e)
            {
                try
                {
                    Console.Error.WriteLine(e.Message);
                    // The empty catch swallows the exception raised when there is no inner
                    // exception.
                    Console.Error.WriteLine(e.InnerException.Message);
                }
                catch
                { }
            }
            if (hata)
            {
                Console.Error.WriteLine("\nPress any key to continue...");
                Console.ReadKey(true);
            }
        }
    }
}
