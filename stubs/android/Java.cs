// Stand-in for the Android API (Mono.Android): Java.Lang, Java.IO, Java.Util.Concurrent, Java.Interop and Android.Runtime, only what 001/002 use.
using System;
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    /// <summary>Plain base class of every Java-bridged object. Boxes int/long/bool/double/string like Xamarin.Android does.</summary>
    public class Object : IDisposable
    {
        /// <summary>
        /// These types wrap no Java peer, unlike Xamarin.Android, where each Java.Lang.Object holds
        /// a JNI reference that Dispose releases. Here Handle is always IntPtr.Zero, the handle
        /// constructor ignores both arguments, and Dispose only sets IsDisposed.
        /// </summary>
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

        public IntPtr Handle => IntPtr.Zero;
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            Dispose(true);
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(double value) => new Double(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static explicit operator int(Object value) => ((Integer)value).IntValue();
        public static explicit operator long(Object value) => value is Integer i ? i.IntValue() : ((Long)value).LongValue();
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator double(Object value) => ((Double)value).DoubleValue();
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface ICharSequence
    {
        int Length();
        char CharAt(int index);
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _value;
        public String(string value) { _value = value ?? ""; }
        public int Length() => _value.Length;
        public char CharAt(int index) => _value[index];
        public override string ToString() => _value;
        public override bool Equals(object obj) => obj is String s && s._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
    }

    public sealed class Integer : Object
    {
        readonly int _value;
        public Integer(int value) { _value = value; }
        public static Integer ValueOf(int value) => new Integer(value);
        public int IntValue() => _value;
        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Integer i && i._value == _value;
        public override int GetHashCode() => _value;
    }

    public sealed class Long : Object
    {
        readonly long _value;
        public Long(long value) { _value = value; }
        public long LongValue() => _value;
        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Long l && l._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
    }

    public sealed class Boolean : Object
    {
        readonly bool _value;
        public Boolean(bool value) { _value = value; }
        public bool BooleanValue() => _value;
        public override string ToString() => _value ? "true" : "false";
        public override bool Equals(object obj) => obj is Boolean b && b._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
    }

    public sealed class Double : Object
    {
        readonly double _value;
        public Double(double value) { _value = value; }
        public double DoubleValue() => _value;
        public override string ToString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Double d && d._value.Equals(_value);
        public override int GetHashCode() => _value.GetHashCode();
    }

    public sealed class Class : Object
    {
        public Type Type { get; }
        Class(Type type) { Type = type; }
        public static Class FromType(Type type) => new Class(type);
        /// <summary>
        /// Gives the managed type's full .NET name, where Android's Class.Name gives the Java class
        /// name.
        /// </summary>
        public string Name => Type?.FullName;
        public override string ToString() => "class " + Name;
    }

    public interface IRunnable
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action _action;
        public Runnable(Action action) { _action = action; }
        public virtual void Run() => _action?.Invoke();
    }

    /// <summary>One wrapper per managed thread, so <c>Looper.Thread == Thread.CurrentThread()</c> compares by reference as on Android.</summary>
    public sealed class Thread : Object
    {
        static readonly ConditionalWeakTable<System.Threading.Thread, Thread> _wrappers = new ConditionalWeakTable<System.Threading.Thread, Thread>();
        public System.Threading.Thread ManagedThread { get; }
        Thread(System.Threading.Thread t) { ManagedThread = t; }

        public static Thread CurrentThread() => Of(System.Threading.Thread.CurrentThread);
        public static Thread Of(System.Threading.Thread t) => _wrappers.GetValue(t, x => new Thread(x));
        public string Name => ManagedThread.Name;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }
        public string Path { get; }
        /// <summary>
        /// Path.GetFullPath also resolves "." and ".." parts, which Java's getAbsolutePath leaves
        /// in place.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.Directory.Exists(Path) || System.IO.File.Exists(Path);
        public bool Mkdirs()
        {
            if (System.IO.Directory.Exists(Path)) return false;
            // A folder that cannot be made throws here, where Java's mkdirs returns false.
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }
        public override string ToString() => Path;
    }
}

namespace Java.Util.Concurrent
{
    public interface IExecutorService
    {
        void Execute(Java.Lang.IRunnable command);
        void Shutdown();
    }

    public static class Executors
    {
        public static IExecutorService NewCachedThreadPool() => new CachedThreadPool();

        /// <summary>Runs each command on a thread of its own at once, as Java's cached pool does when none is idle (a command that waits in a loop holds no one else up).</summary>
        sealed class CachedThreadPool : Java.Lang.Object, IExecutorService
        {
            volatile bool _shutdown;
            public void Execute(Java.Lang.IRunnable command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                // Java throws RejectedExecutionException for work handed to a shut-down executor,
                // not InvalidOperationException.
                if (_shutdown) throw new InvalidOperationException("executor has been shut down");
                // Java's cached pool reuses an idle thread for up to a minute, but this starts a
                // new background thread for every command.
                new System.Threading.Thread(() => AndroidHost.UiThread.Work(command.Run)) { IsBackground = true }.Start();
            }
            public void Shutdown() => _shutdown = true;
        }
    }
}

namespace Java.Interop
{
    /// <summary>Marks a method that Java code (here: the web view's script bridge) may call by name.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    /// <summary>Gives the Java-side class name of a managed type; the stand-in keeps the name only.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>Marks a parameter or return value whose int values Java maps to an enum; the stand-in keeps no mapping.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>Resource ids are compile-time constants here; nothing to update.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
