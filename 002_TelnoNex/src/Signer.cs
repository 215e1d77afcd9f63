/*
 * Signs a file by passing its path, an output path and a password to SignedInfoEnveloped, and
 * returns "OK" on success or the exception text on failure.
 */
using System;
using System.Runtime.InteropServices;
using xmlsig.samples.attributes;

namespace TelnoNex
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    public  class Signer
    {
        public static string Sign(string unsignedAbsolutePath, string signedAbsolutePath, string Password)
        { 
        string result="OK";
          try{
             
              SignedInfoEnveloped signer = new SignedInfoEnveloped();
              signer.createEnvelopedBESWithNewC14NToSignedInfo(unsignedAbsolutePath, signedAbsolutePath, Password);
              
         }
         catch(Exception ex){
                try
                {
                    // With no inner exception, reading its Message throws, so the catch below
                    // falls back to the outer message alone.
                    result = ex.Message + "\n\r\t" + ex.InnerException.Message;
                }
                  catch
                {
                   result = ex.Message;   
                }

         
         }

        return result;
        }
    }
}
