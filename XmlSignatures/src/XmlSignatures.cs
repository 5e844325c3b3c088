/*
 * Clear-signs XML with PGP by piping it through the gpg command-line tool, and checks such a
 * signature back. Sign splits off any XML declaration, gives the body to gpg wrapped in comment
 * markers, and places the armored result inside an XML comment so the signed body stays live XML.
 * Verify undoes the armor rewrite and runs gpg --decrypt. It reads signer details from gpg's
 * stderr into fields and rebuilds the XML from the signed text alone. The properties report only
 * what the latest Verify call on this instance found.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ALRINO.Network
{
    public class XmlSignatures
    {
        /// <summary>
        /// Key and passphrase are passed to gpg only by Sign; Verify relies on gpg's own keyring.
        /// </summary>
        private string c_keyId;
        private string c_passPhrase;
        /// <summary>
        /// Set only by Verify from gpg's messages; they hold empty strings and DateTime.MinValue
        /// before any Verify or when a message line is not matched.
        /// </summary>
        private string c_signerKeyId;
        private string c_signerId;
        private string c_signerKeyType;
        private DateTime c_sigDate;

        public XmlSignatures(string keyId, string passPhrase)
        {
            c_keyId = keyId;
            c_passPhrase = passPhrase;
            c_signerKeyId = "";
            c_signerId = "";
            c_signerKeyType = "";
            c_sigDate = DateTime.MinValue;
        }

        public string SignerKeyId { get { return c_signerKeyId; } }
        public string SignerKeyType { get { return c_signerKeyType; } }
        public string SignerId { get { return c_signerId; } }
        public DateTime SignatureDate { get { return c_sigDate; } }

        public string Sign(string xml)
        {
            xml = xml.Trim();
            // Group 1 takes an optional leading declaration, group 2 the whitespace after it,
            // group 3 the rest; every group can be empty, so this match succeeds on any string.
            Match m = Regex.Match(xml, @"(\<\?xml.*?\>)?(\s*)([\s\S]*)");
            string xml_decl = m.Groups[1].Value;
            string body = m.Groups[3].Value;

            // Invoke GPG.exe to make a clear sign
            Process p = new Process();
            p.StartInfo.FileName = "gpg";
            p.StartInfo.Arguments = "--batch --pinentry-mode loopback --local-user "
                + QuoteArgument(c_keyId) + " --passphrase "
                + QuoteArgument(c_passPhrase) + " --clearsign --no-tty";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;

            string output, error;
            try
            {
                p.Start();
            }
            catch (Exception)
            {
                throw new ApplicationException("Failed to start GPG.exe. Is it installed on your system? Is it in your PATH?");
            }
            try
            {
                StreamWriter stdin = p.StandardInput;
                stdin.AutoFlush = true;
                StreamReader stdout = p.StandardOutput;
                StreamReader stderr = p.StandardError;
                // Wrapping the body in "-->" and "<!--" means that, once the whole signed block
                // sits inside an XML comment, the body itself falls between a comment close and a
                // reopen.
                stdin.Write("-->" + body + "\n<!--");
                // Closing stdin ends gpg's input; without it gpg keeps waiting and ReadToEnd never
                // returns.
                stdin.Close();
                output = stdout.ReadToEnd();
                error = stderr.ReadToEnd();
                p.WaitForExit();
                stdout.Close();
                stderr.Close();
            }
            catch (Exception e)
            {
                p.Close();
                throw new ApplicationException("Pipe I/O to GPG failed: " + e.Message);
            }
            // The exit code is read before Close, which releases the process details.
            int exitCode = p.ExitCode;
            p.Close();
            if(exitCode != 0) throw new ApplicationException
                ("GPG exited with error status " + exitCode + ": " + error);

            // Re-format output for XML embedding
            string signed_r = xml_decl + "\n<!--\n";
            // A line such as "-----BEGIN PGP SIGNATURE-----" becomes "=====BEGIN PGP
            // SIGNATURE=====", because "--" may not appear inside an XML comment; Verify turns it
            // back.
            signed_r += Regex.Replace(output, @"^-----([A-Z\ ]*)-----", "=====$1=====", RegexOptions.Multiline);
            signed_r += "-->\n";
            return signed_r;
        }

        public string Verify(string xml, bool includeSigResult)
        {
            c_signerKeyId = "";
            c_signerId = "";
            c_signerKeyType = "";
            c_sigDate = DateTime.MinValue;
            xml = xml.Trim();

            // This substring is present in both the dash and the equals form; unsigned input comes
            // back trimmed, with the properties left reset.
            if (!xml.Contains("BEGIN PGP SIGNED"))
            {
                // Not signed
                return xml;
            }
            // Strip off leading = signs
            xml = Regex.Replace(xml, @"^=====([A-Z\ ]*)=====", "-----$1-----", RegexOptions.Multiline);

            // Invoke GPG.exe to verify the clear sign and extract the signed text
            Process p = new Process();
            p.StartInfo.FileName = "gpg";
            // No key or passphrase here: gpg writes the signed text to stdout and its status
            // messages to stderr.
            p.StartInfo.Arguments = "--decrypt";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;

            string signedText, error;
            try
            {
                p.Start();
            }
            catch (Exception)
            {
                throw new ApplicationException("Failed to start GPG.exe. Is it installed on your system? Is it in your PATH?");
            }
            try
            {
                StreamWriter stdin = p.StandardInput;
                stdin.AutoFlush = true;
                StreamReader stdout = p.StandardOutput;
                StreamReader stderr = p.StandardError;
                stdin.Write(xml);
                stdin.Close();
                signedText = stdout.ReadToEnd();
                error = stderr.ReadToEnd();
                p.WaitForExit();
                stdout.Close();
                stderr.Close();
            }
            catch (Exception e)
            {
                p.Close();
                throw new ApplicationException("Pipe I/O to GPG failed: " + e.Message);
            }
            int exitCode = p.ExitCode;
            p.Close();
            if(exitCode != 0) throw new ApplicationException
                ("GPG exited with error status " + exitCode + ": " + error);

            // Strip off gpg: prefixes
            error = Regex.Replace(error, "gpg: ", "");
            // Matches text such as "Signature made <date> using RSA key ID ABCD1234"; the optional
            // " ID" accepts both wordings. When nothing matches, TryParse fails and sets the date
            // to DateTime.MinValue.
            Match m = Regex.Match(error, @"Signature made ([\s\S]*?)\s+using ([\S]+) key(?: ID)? ([0-9A-F]+)");
            DateTime.TryParse(m.Groups[1].Value, out c_sigDate);
            c_signerKeyType = m.Groups[2].Value;
            c_signerKeyId = m.Groups[3].Value;
            // Takes the quoted user id from gpg's "signature from" message.
            m = Regex.Match(error, @"signature from ""([^""]+)""");
            c_signerId = m.Groups[1].Value;

            // Re-format for output from the signed text only
            Match decl = Regex.Match(xml, @"^\<\?xml.*?\>");
            string body = signedText.Trim();
            // Removes the markers added by Sign, so "-->\n<a/>\n<!--" becomes "<a/>".
            if (body.StartsWith("-->")) body = body.Substring(3);
            if (body.EndsWith("<!--")) body = body.Substring(0, body.Length - 4);
            body = body.TrimEnd();
            // When there is no declaration, the leading newline is removed by the final Trim; the
            // result always ends with one newline.
            xml = (decl.Success ? decl.Value : "") + "\n"
                + (includeSigResult ? "<!--\n" + error + "-->\n" : "")
                + body;
            return xml.Trim() + "\n";
        }

        // Quotes a value as a single command-line argument
        private static string QuoteArgument(string value)
        {
            // Null and empty both yield a pair of empty quotes.
            if (value == null) value = "";
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                // Backslashes are held back until the next character shows whether they must be
                // doubled.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    // Backslashes before a quote are doubled, plus one to escape the quote: a\"b
                    // becomes "a\\\"b".
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                }
                else
                {
                    sb.Append('\\', backslashes);
                    sb.Append(ch);
                }
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote stays unescaped: C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
