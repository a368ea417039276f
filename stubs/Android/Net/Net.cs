// Stand-in for the Android platform (Mono.Android): Android.Net (Uri parsing, ConnectivityManager, NetworkInfo).
using System;
using System.Text;

namespace Android.Net
{
    /// <summary>
    /// An immutable URI reference, parsed as Android does: "scheme:" then, for hierarchical
    /// URIs, "//authority", a path, "?query" and "#fragment". Opaque URIs (such as "tel:123")
    /// have no authority and no path. Path, Authority and LastPathSegment are decoded.
    /// </summary>
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        readonly string scheme;
        readonly string encodedAuthority;
        readonly string encodedPath;
        readonly string query;
        readonly string fragment;

        Uri(string text)
        {
            this.text = text;
            string rest = text;
            int hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                fragment = rest.Substring(hash + 1);
                rest = rest.Substring(0, hash);
            }
            int colon = rest.IndexOf(':');
            int firstDelimiter = rest.IndexOfAny(new[] { '/', '?' });
            if (colon > 0 && (firstDelimiter < 0 || colon < firstDelimiter))
            {
                scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
                if (!rest.StartsWith("/", StringComparison.Ordinal))
                    return; // opaque
            }
            int question = rest.IndexOf('?');
            if (question >= 0)
            {
                query = rest.Substring(question + 1);
                rest = rest.Substring(0, question);
            }
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                int slash = rest.IndexOf('/', 2);
                encodedAuthority = slash < 0 ? rest.Substring(2) : rest.Substring(2, slash - 2);
                rest = slash < 0 ? "" : rest.Substring(slash);
            }
            encodedPath = rest;
        }

        Uri(string scheme, string encodedAuthority, string encodedPath, string query, string fragment)
        {
            this.scheme = scheme;
            this.encodedAuthority = encodedAuthority;
            this.encodedPath = encodedPath;
            this.query = query;
            this.fragment = fragment;
            var sb = new StringBuilder();
            if (scheme != null)
                sb.Append(scheme).Append(':');
            if (encodedAuthority != null)
                sb.Append("//").Append(encodedAuthority);
            sb.Append(encodedPath);
            if (query != null)
                sb.Append('?').Append(query);
            if (fragment != null)
                sb.Append('#').Append(fragment);
            text = sb.ToString();
        }

        public static Uri Parse(string uriString)
        {
            return new StringUri(uriString);
        }

        /// <summary>A "file://" URI for the file's absolute path.</summary>
        public static Uri FromFile(Java.IO.File file)
        {
            return Parse("file://" + Encode(file.AbsolutePath, "/"));
        }

        /// <summary>baseUri with an already encoded segment added to the end of its path.</summary>
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment)
        {
            string path = baseUri.encodedPath ?? "";
            if (path.Length == 0)
                path = "/" + pathSegment;
            else if (path.EndsWith("/", StringComparison.Ordinal))
                path += pathSegment;
            else
                path += "/" + pathSegment;
            return new StringUri(baseUri.scheme, baseUri.encodedAuthority, path, baseUri.query, baseUri.fragment);
        }

        public string Scheme
        {
            get { return scheme; }
        }

        public string Authority
        {
            get { return encodedAuthority == null ? null : Decode(encodedAuthority); }
        }

        public string Path
        {
            get { return encodedPath == null ? null : Decode(encodedPath); }
        }

        public string LastPathSegment
        {
            get
            {
                if (encodedPath == null)
                    return null;
                string[] segments = encodedPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                return segments.Length == 0 ? null : Decode(segments[segments.Length - 1]);
            }
        }

        public override string ToString()
        {
            return text;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Uri;
            return other != null && other.text == text;
        }

        public override int GetHashCode()
        {
            return text.GetHashCode();
        }

        static string Decode(string s)
        {
            return System.Uri.UnescapeDataString(s);
        }

        static string Encode(string s, string allow)
        {
            const string unreserved = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-!.~'()*";
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (b < 128 && (unreserved.IndexOf(c) >= 0 || allow.IndexOf(c) >= 0))
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        sealed class StringUri : Uri
        {
            internal StringUri(string text) : base(text)
            {
            }

            internal StringUri(string scheme, string encodedAuthority, string encodedPath, string query, string fragment)
                : base(scheme, encodedAuthority, encodedPath, query, fragment)
            {
            }
        }
    }

    /// <summary>
    /// Android also defines Mobile (0) and further network types; only Wifi exists here.
    /// </summary>
    public enum ConnectivityType
    {
        Wifi = 1,
    }

    /// <summary>The device's connectivity: Wi-Fi is connected; other networks do not exist.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        /// <summary>
        /// The host's real network is never checked, and any type but Wifi gives null; Android
        /// returns the live state of the requested network.
        /// </summary>
        public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
        {
            return networkType == ConnectivityType.Wifi ? new NetworkInfo(NetworkInfo.State.Connected) : null;
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        readonly State state;

        internal NetworkInfo(State state)
        {
            this.state = state;
        }

        public State GetState()
        {
            return state;
        }

        public sealed class State : Java.Lang.Object
        {
            readonly string name;

            State(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Android's NetworkInfo.State also has Connecting, Disconnected, Disconnecting,
            /// Suspended and Unknown; only Connected exists here.
            /// </summary>
            public static State Connected { get; } = new State("CONNECTED");

            public override string ToString()
            {
                return name;
            }
        }
    }
}
