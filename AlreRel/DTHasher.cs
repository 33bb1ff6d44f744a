/*
 * Computes SHA-1 or MD5 digests of a file's contents and returns them as uppercase hexadecimal
 * strings with no separators. Each public hash method opens the file read-only through
 * GetFileStream, hashes the whole stream, closes it and formats the bytes with BitConverter. Any
 * failure, such as a missing or locked file, gives an empty string instead of an exception.
 */
using System;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Cryptography;

namespace AlreRel
{
    public sealed class DTHasher
    {
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated from
        /// outside.
        /// </summary>
        private DTHasher()
        { }

        /// <summary>
        /// The default UnicodeEncoding writes little-endian UTF-16 with no byte-order mark, so "A"
        /// becomes the two bytes 41 00.
        /// </summary>
        private static byte[] ConvertStringToByteArray( string data )
        {
            UnicodeEncoding lUnicode = new UnicodeEncoding();
            return lUnicode.GetBytes( data );
        }

        private static FileStream GetFileStream( string pathName )
        {
            // FileShare.ReadWrite lets a file that another process holds open for writing still be
            // hashed. FileMode.Open throws on a missing file, and the callers turn that into an
            // empty result.
            return new FileStream( pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );
        }

        public static string GetSHA1Hash( string pathName )
        {
            string strResult = "";
            string strHashData = "";

            byte[] arrbytHashValue;
            FileStream Stream = null;

            SHA1CryptoServiceProvider sha1Hasher = new SHA1CryptoServiceProvider();

            try
            {
                Stream = GetFileStream( pathName );
                arrbytHashValue = sha1Hasher.ComputeHash( Stream );
                Stream.Close();
                // BitConverter gives dash-separated pairs like "3A-F0-..."; stripping the dashes
                // leaves 40 characters for SHA-1's 20 bytes.
                strHashData = BitConverter.ToString( arrbytHashValue );
                strHashData = strHashData.Replace( "-", "" );
                strResult = strHashData;
            }
            catch
            {
                // An unreadable file gives an empty string instead of an exception, so callers
                // must check for empty. A stream left open by a failed read is closed here.
                if ( Stream != null )
                    Stream.Close();
                strResult = string.Empty;
            }
            return strResult;
        }

        public static string GetMD5Hash( string pathName )
        {
            string strResult = "";
            string strHashData = "";

            byte[] arrbytHashValue;
            FileStream Stream = null;

            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

            try
            {
                Stream = GetFileStream( pathName );
                // MD5 yields 16 bytes, so the result is 32 hex characters once the dashes are
                // removed.
                arrbytHashValue = md5Hasher.ComputeHash( Stream );
                Stream.Close();
                strHashData = BitConverter.ToString( arrbytHashValue );
                strHashData = strHashData.Replace( "-", "" );
                strResult = strHashData;
            }
            catch
            {
                if ( Stream != null )
                    Stream.Close();
                strResult = string.Empty;
            }
            return strResult;
        }
    }
}
