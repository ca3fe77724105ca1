// Stand-in for the Java.* bindings of Mono.Android: plain .NET objects, no Java VM behind them.
using System;
using System.IO;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
    }
    public class Exception : System.Exception { public Exception(string m = null) : base(m) { } }
    public class RuntimeException : Exception { public RuntimeException(string m = null) : base(m) { } }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public string AbsolutePath { get; }
        public File(string path) { AbsolutePath = path; }
        public File(string dir, string name) { AbsolutePath = Path.Combine(dir, name); }
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        /// <summary>
        /// This is the same as Exists here, with no permission check, whereas Java's canRead is
        /// false for a file that exists but may not be read.
        /// </summary>
        public bool CanRead() => Exists();
        public long Length() => System.IO.File.Exists(AbsolutePath) ? new FileInfo(AbsolutePath).Length : 0;
        public string[] List() => Directory.Exists(AbsolutePath) ? Directory.GetFileSystemEntries(AbsolutePath).Select(System.IO.Path.GetFileName).ToArray() : null;
        public override string ToString() => AbsolutePath;
    }
    public abstract class OutputStream : Java.Lang.Object
    {
        public abstract void Write(byte[] b, int off, int len);
        public virtual void Flush() { }
        public virtual void Close() { }
    }
    public class FileOutputStream : OutputStream
    {
        readonly FileStream fs;
        public FileOutputStream(string name) { fs = new FileStream(name, FileMode.Create); }
        public override void Write(byte[] b, int off, int len) => fs.Write(b, off, len);
        public override void Flush() => fs.Flush();
        public override void Close() => fs.Close();
    }
}

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        readonly string url;
        public URL(string url) { this.url = url; }
        public Stream OpenStream() => new MemoryStream(new System.Net.WebClient().DownloadData(url));
    }
}
