// Stand-in for RSKeyMgmt.exe (SQL Server 2005 Reporting Services key management tool).
// The report server of a machine is the ReportServer database of that machine's data tier
// ($STANDIN_ROOT/<MachineName>/datatier); its symmetric key is the SymmetricKey of that machine's
// row in the Keys table. -e writes it to a file, encrypted with the password (PBKDF2 + AES);
// -a reads such a file and applies the key to the machine's row. -i (the instance) is accepted:
// each emulated machine has one report server.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;

namespace RSKeyMgmt
{
    /// <summary>
    /// Before -a applies the key it reads one character of standard input and goes on whatever that
    /// character is, whereas the real RSKeyMgmt asks for a yes or no confirmation and stops on no.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Dictionary<string, string> opts = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                string name = args[i].ToLowerInvariant();
                opts[name] = i + 1 < args.Length && !args[i + 1].StartsWith("-") ? args[++i] : "";
            }
            try
            {
                if (opts.ContainsKey("-e")) Extract(opts["-f"], opts["-p"]);
                else if (opts.ContainsKey("-a")) { Console.In.Read(); Apply(opts["-f"], opts["-p"]); }
                else throw new ArgumentException("usage: RSKeyMgmt -e|-a -f <file> -p <password> [-i <instance>] (only -e and -a are stood in)");
                Console.WriteLine("The command completed successfully");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        private static SqlConnection Open()
        {
            return DataTier.Open(Environment.MachineName, "ReportServer");
        }

        private static void Extract(string file, string password)
        {
            byte[] key;
            using (SqlConnection con = Open())
            {
                SqlCommand cmd = new SqlCommand("SELECT SymmetricKey FROM Keys WHERE MachineName = @m AND SymmetricKey IS NOT NULL", con);
                cmd.Parameters.AddWithValue("@m", Environment.MachineName);
                key = cmd.ExecuteScalar() as byte[];
            }
            if (key == null) throw new InvalidOperationException("The report server on " + Environment.MachineName + " has no symmetric key.");
            byte[] salt = new byte[16];
            RandomNumberGenerator.Create().GetBytes(salt);
            using (MemoryStream output = new MemoryStream())
            {
                output.Write(salt, 0, salt.Length);
                using (CryptoStream cs = new CryptoStream(output, Cipher(password, salt).CreateEncryptor(), CryptoStreamMode.Write))
                    cs.Write(key, 0, key.Length);
                File.WriteAllBytes(file, output.ToArray());
            }
        }

        private static void Apply(string file, string password)
        {
            byte[] data = File.ReadAllBytes(file);
            byte[] salt = new byte[16];
            Array.Copy(data, salt, 16);
            byte[] key;
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(output, Cipher(password, salt).CreateDecryptor(), CryptoStreamMode.Write))
                    cs.Write(data, 16, data.Length - 16);
                key = output.ToArray();
            }
            using (SqlConnection con = Open())
            {
                SqlCommand cmd = new SqlCommand("UPDATE Keys SET SymmetricKey = @k WHERE MachineName = @m", con);
                cmd.Parameters.AddWithValue("@k", key);
                cmd.Parameters.AddWithValue("@m", Environment.MachineName);
                if (cmd.ExecuteNonQuery() == 0) throw new InvalidOperationException("The report server on " + Environment.MachineName + " is not initialized.");
            }
        }

        private static SymmetricAlgorithm Cipher(string password, byte[] salt)
        {
            Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, 10000);
            Aes aes = Aes.Create();
            aes.Key = derive.GetBytes(32);
            aes.IV = derive.GetBytes(16);
            return aes;
        }
    }
}
