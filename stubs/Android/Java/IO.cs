// Stand-in for the Android platform (Mono.Android): Java.IO (File with Unix path semantics, FileNotFoundException).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Java.IO
{
    /// <summary>
    /// An abstract path name over the real file system. Paths are normalised as Java does
    /// (repeated and trailing slashes removed); relative paths resolve against the current
    /// directory; CanonicalPath removes "." and ".." and resolves symbolic links.
    /// </summary>
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        readonly string path;

        public File(string pathname)
        {
            path = Normalize(pathname);
        }

        public File(string parent, string child)
        {
            if (parent == null)
                path = Normalize(child);
            else if (parent.Length == 0)
                path = Join("/", Normalize(child));
            else
                path = Join(Normalize(parent), Normalize(child));
        }

        public string Path
        {
            get { return path; }
        }

        public string AbsolutePath
        {
            get { return path.StartsWith("/", StringComparison.Ordinal) ? path : Join(Normalize(Environment.CurrentDirectory), path); }
        }

        public File AbsoluteFile
        {
            get { return new File(AbsolutePath); }
        }

        public string CanonicalPath
        {
            get { return Canonicalize(AbsolutePath); }
        }

        public bool Exists()
        {
            string p = AbsolutePath;
            return System.IO.File.Exists(p) || System.IO.Directory.Exists(p);
        }

        /// <summary>A file: URI of the absolute path, as Java's toURI gives ("file:/a/b").</summary>
        public Java.Net.URI ToURI()
        {
            // Java's toURI ends the URI with a slash when the path names an existing directory; no
            // slash is added here, so a directory gives "file:/a/b" rather than "file:/a/b/".
            return new Java.Net.URI("file:" + System.Uri.EscapeUriString(AbsolutePath));
        }

        public override string ToString()
        {
            return path;
        }

        static string Normalize(string p)
        {
            var sb = new System.Text.StringBuilder(p.Length);
            char previous = '\0';
            foreach (char c in p)
            {
                if (c == '/' && previous == '/')
                    continue;
                sb.Append(c);
                previous = c;
            }
            if (sb.Length > 1 && sb[sb.Length - 1] == '/')
                sb.Length--;
            return sb.ToString();
        }

        static string Join(string parent, string child)
        {
            if (child.Length == 0)
                return parent;
            if (child[0] == '/')
                return parent == "/" ? child : parent + child;
            return parent == "/" ? "/" + child : parent + "/" + child;
        }

        // Removes "." and ".." textually from an absolute path.
        static string Collapse(string absolute)
        {
            var parts = new List<string>();
            foreach (string part in absolute.Split('/'))
            {
                if (part.Length == 0 || part == ".")
                    continue;
                if (part == "..")
                {
                    if (parts.Count > 0)
                        parts.RemoveAt(parts.Count - 1);
                }
                else
                    parts.Add(part);
            }
            return "/" + string.Join("/", parts);
        }

        static string Canonicalize(string absolute)
        {
            string collapsed = Collapse(absolute);
            // The longest existing prefix has its links resolved; the rest is appended as is.
            string existing = collapsed;
            string rest = "";
            while (existing != "/" && !System.IO.File.Exists(existing) && !System.IO.Directory.Exists(existing))
            {
                int cut = existing.LastIndexOf('/');
                rest = existing.Substring(cut) + rest;
                existing = cut == 0 ? "/" : existing.Substring(0, cut);
            }
            string resolved = RealPath(existing) ?? existing;
            if (rest.Length == 0)
                return resolved;
            return resolved == "/" ? rest : resolved + rest;
        }

        [DllImport("libc", EntryPoint = "realpath")]
        static extern IntPtr realpath(string path, IntPtr resolved);

        [DllImport("libc", EntryPoint = "free")]
        static extern void free(IntPtr pointer);

        /// <summary>
        /// When libc or its realpath entry cannot be loaded, null comes back and CanonicalPath
        /// keeps the path with only "." and ".." removed, leaving symbolic links unresolved,
        /// whereas Java resolves them through the file system.
        /// </summary>
        static string RealPath(string p)
        {
            try
            {
                IntPtr result = realpath(p, IntPtr.Zero);
                if (result == IntPtr.Zero)
                    return null;
                try
                {
                    return Marshal.PtrToStringAnsi(result);
                }
                finally
                {
                    free(result);
                }
            }
            catch (DllNotFoundException)
            {
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Java's FileNotFoundException extends IOException; this one derives from Throwable directly.
    /// </summary>
    public class FileNotFoundException : Java.Lang.Throwable
    {
        public FileNotFoundException(string detailMessage) : base(detailMessage)
        {
        }
    }
}
