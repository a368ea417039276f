// Stand-in for the Android platform (Mono.Android): Java.Net (URI, URL with file and http(s) streams).
using System;
using System.IO;

namespace Java.Net
{
    public sealed class URI : Java.Lang.Object
    {
        readonly string str;

        public URI(string str)
        {
            this.str = str;
        }

        public URL ToURL()
        {
            return new URL(str);
        }

        public override string ToString()
        {
            return str;
        }
    }

    /// <summary>
    /// A URL needs a protocol, as in Java: a bare path is malformed. OpenStream reads file:
    /// URLs from disk and http(s): URLs over the network.
    /// </summary>
    public class URL : Java.Lang.Object
    {
        readonly string spec;
        readonly string protocol;

        public URL(string spec)
        {
            if (spec == null)
                throw new Java.Lang.Throwable("spec == null");
            int colon = spec.IndexOf(':');
            if (colon <= 0 || !IsProtocol(spec.Substring(0, colon)))
                throw new Java.Lang.Throwable("no protocol: " + spec);
            protocol = spec.Substring(0, colon).ToLowerInvariant();
            // Java also accepts protocols such as jar and ftp; any protocol but file, http and
            // https is rejected here.
            if (protocol != "file" && protocol != "http" && protocol != "https")
                throw new Java.Lang.Throwable("unknown protocol: " + protocol);
            this.spec = spec;
        }

        public Stream OpenStream()
        {
            if (protocol == "file")
            {
                string rest = spec.Substring(5);
                if (rest.StartsWith("//", StringComparison.Ordinal))
                {
                    int slash = rest.IndexOf('/', 2);
                    rest = slash < 0 ? "/" : rest.Substring(slash);
                }
                string localPath = System.Uri.UnescapeDataString(rest);
                if (!System.IO.File.Exists(localPath))
                    throw new Java.IO.FileNotFoundException(localPath);
                return new FileStream(localPath, FileMode.Open, FileAccess.Read);
            }
            return System.Net.WebRequest.Create(spec).GetResponse().GetResponseStream();
        }

        public override string ToString()
        {
            return spec;
        }

        static bool IsProtocol(string s)
        {
            if (!char.IsLetter(s[0]))
                return false;
            foreach (char c in s)
                if (!char.IsLetterOrDigit(c) && c != '+' && c != '-' && c != '.')
                    return false;
            return true;
        }
    }
}
