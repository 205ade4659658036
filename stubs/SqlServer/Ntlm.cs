// Stand-in for SQL Server (TFS data tier): the Windows-authentication side of the login.
// Integrated Security=SSPI reaches us as SPNEGO-wrapped NTLM (Mono's SqlClient through GSSAPI and
// gss-ntlmssp). We answer NEGOTIATE with a CHALLENGE and accept the AUTHENTICATE that follows.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Builds the SPNEGO/NTLM tokens of the SSPI login exchange.
    /// </summary>
    internal static class Ntlm
    {
        private const string _domain = "TFSDOM";
        private const string _computer = "SQLSTANDIN";
        private static readonly byte[] _ntlmOid = { 0x06, 0x0a, 0x2b, 0x06, 0x01, 0x04, 0x01, 0x82, 0x37, 0x02, 0x02, 0x0a };

        /// <summary>Finds the raw NTLMSSP message inside a (possibly SPNEGO-wrapped) token; null if none.</summary>
        public static byte[] FindNtlm(byte[] token)
        {
            byte[] sig = Encoding.ASCII.GetBytes("NTLMSSP\0");
            for (int i = 0; i + sig.Length <= token.Length; i++)
            {
                int j = 0;
                while (j < sig.Length && token[i + j] == sig[j]) j++;
                if (j == sig.Length)
                {
                    byte[] msg = new byte[token.Length - i];
                    Array.Copy(token, i, msg, 0, msg.Length);
                    return msg;
                }
            }
            return null;
        }

        /// <summary>SPNEGO NegTokenResp (accept-incomplete) carrying an NTLM CHALLENGE for the client's NEGOTIATE.</summary>
        public static byte[] ChallengeResponse(byte[] negotiate)
        {
            uint clientFlags = BitConverter.ToUInt32(negotiate, 12);
            // Echo the client's flags (Unicode instead of OEM), add target info and server target type.
            uint flags = (clientFlags & ~0x2u) | 0x1u | 0x4u | 0x00800000u | 0x00020000u;

            byte[] targetName = Encoding.Unicode.GetBytes(_domain);
            MemoryStream info = new MemoryStream();
            AvPair(info, 2, Encoding.Unicode.GetBytes(_domain));
            AvPair(info, 1, Encoding.Unicode.GetBytes(_computer));
            AvPair(info, 4, Encoding.Unicode.GetBytes(_domain.ToLowerInvariant() + ".local"));
            AvPair(info, 3, Encoding.Unicode.GetBytes(_computer.ToLowerInvariant() + "." + _domain.ToLowerInvariant() + ".local"));
            AvPair(info, 7, BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc()));
            AvPair(info, 0, new byte[0]);
            byte[] targetInfo = info.ToArray();

            byte[] challenge = new byte[8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(challenge);

            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(Encoding.ASCII.GetBytes("NTLMSSP\0"));
            w.Write(2u);
            w.Write((ushort)targetName.Length); w.Write((ushort)targetName.Length); w.Write(56u);
            w.Write(flags);
            w.Write(challenge);
            w.Write(0ul);
            w.Write((ushort)targetInfo.Length); w.Write((ushort)targetInfo.Length); w.Write((uint)(56 + targetName.Length));
            w.Write(new byte[] { 0x0a, 0x00, 0x7c, 0x4f, 0, 0, 0, 0x0f }); // version 10.0.20348, NTLM rev 15
            w.Write(targetName);
            w.Write(targetInfo);
            w.Flush();

            byte[] negState = Der(0xa0, Der(0x0a, new byte[] { 1 }));           // accept-incomplete
            byte[] mech = Der(0xa1, _ntlmOid);
            byte[] resp = Der(0xa2, Der(0x04, m.ToArray()));
            return Der(0xa1, Der(0x30, Concat(negState, mech, resp)));
        }

        /// <summary>"DOMAIN\user" from an NTLM AUTHENTICATE message (the password is not checked).</summary>
        public static string UserOf(byte[] authenticate)
        {
            if (authenticate == null || authenticate.Length < 52 || BitConverter.ToUInt32(authenticate, 8) != 3)
                return null;
            return Field(authenticate, 28) + "\\" + Field(authenticate, 36);
        }

        private static string Field(byte[] msg, int at)
        {
            int len = BitConverter.ToUInt16(msg, at);
            int off = BitConverter.ToInt32(msg, at + 4);
            if (off < 0 || off + len > msg.Length) return "";
            return Encoding.Unicode.GetString(msg, off, len);
        }

        private static void AvPair(MemoryStream s, ushort id, byte[] value)
        {
            s.Write(BitConverter.GetBytes(id), 0, 2);
            s.Write(BitConverter.GetBytes((ushort)value.Length), 0, 2);
            s.Write(value, 0, value.Length);
        }

        private static byte[] Der(byte tag, byte[] content)
        {
            MemoryStream m = new MemoryStream();
            m.WriteByte(tag);
            int n = content.Length;
            if (n < 0x80) m.WriteByte((byte)n);
            else if (n < 0x100) { m.WriteByte(0x81); m.WriteByte((byte)n); }
            else { m.WriteByte(0x82); m.WriteByte((byte)(n >> 8)); m.WriteByte((byte)n); }
            m.Write(content, 0, n);
            return m.ToArray();
        }

        private static byte[] Concat(params byte[][] parts)
        {
            MemoryStream m = new MemoryStream();
            foreach (byte[] p in parts) m.Write(p, 0, p.Length);
            return m.ToArray();
        }
    }
}
