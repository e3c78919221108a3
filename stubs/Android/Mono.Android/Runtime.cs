// Stand-in for Mono.Android's runtime layer (Android.Runtime, Java.Lang.Object, JNI): handles index a
// table of stand-in Java objects, whose methods answer the values their creator put there.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    /// <summary>Hands the application's resource ids to the libraries' Resource classes, once, through the application's designer.</summary>
    public static class ResourceIdManager
    {
        private static bool atualizado;

        public static void UpdateIdValues()
        {
            if (atualizado)
                return;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var designer = assembly.GetCustomAttribute<ResourceDesignerAttribute>();
                if (designer?.IsApplication != true)
                    continue;
                atualizado = true;
                assembly.GetType(designer.FullName, true).GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
                return;
            }
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged; Mono.Android wraps it so that exceptions are handled at
        /// the boundary with Java.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>JNI calls answered from the table of stand-in Java objects.</summary>
    public static class JNIEnv
    {
        private static readonly List<IDictionary<string, object>> objetos = new List<IDictionary<string, object>> { null };
        private static readonly List<string> nomes = new List<string> { null };

        /// <summary>Stand-in only: a Java object of the class whose methods answer the given values, by method name.</summary>
        public static IntPtr NewObject(string jniClassName, IDictionary<string, object> valoresPorMetodo)
        {
            lock (objetos)
            {
                objetos.Add(new Dictionary<string, object>(valoresPorMetodo) { ["<class>"] = jniClassName });
                return (IntPtr)(objetos.Count - 1);
            }
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = Nome(className);
            return cachedJniClassHandle;
        }

        /// <summary>
        /// The class and the signature are ignored, so methods with the same name share one id on
        /// every class.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Nome(name);

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Convert.ToInt32(Valor(jobject, jmethod));
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallIntMethod(jobject, jmethod);
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => Convert.ToSingle(Valor(jobject, jmethod));
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => CallFloatMethod(jobject, jmethod);

        private static IntPtr Nome(string nome)
        {
            lock (nomes)
            {
                var indice = nomes.IndexOf(nome);
                if (indice < 0)
                {
                    nomes.Add(nome);
                    indice = nomes.Count - 1;
                }
                return (IntPtr)indice;
            }
        }

        private static object Valor(IntPtr jobject, IntPtr jmethod)
        {
            lock (objetos)
            {
                var objeto = objetos[(int)jobject] ?? throw new NullReferenceException("Java object handle is null.");
                var metodo = nomes[(int)jmethod];
                return objeto.TryGetValue(metodo, out var valor) ? valor : throw new MissingMethodException((string)objeto["<class>"], metodo);
            }
        }
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    public class Object : IDisposable
    {
        public Object() { }

        /// <summary>
        /// The ownership argument is ignored and no Java reference is kept or released.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        public IntPtr Handle { get; }

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => GetObject<T>(handle, transfer);

        /// <summary>Wraps the handle in the managed type through its (IntPtr, JniHandleOwnership) constructor.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            if (handle == IntPtr.Zero)
                return null;
            // Each call creates a new wrapper; Mono.Android returns the managed object already
            // registered for the handle when there is one.
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        /// <summary>
        /// Does nothing in this stub; Mono.Android releases the Java reference here.
        /// </summary>
        public virtual void Dispose() { }

        public static implicit operator Object(string valor) => valor == null ? null : new String(valor);
    }

    public interface ICharSequence { }

    public sealed class String : Object, ICharSequence
    {
        private readonly string valor;
        public String(string valor) { this.valor = valor; }
        public override string ToString() => valor;
    }

    public interface IRunnable
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        private readonly Action acao;
        public Runnable(Action acao) { this.acao = acao; }
        public void Run() => acao();
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}
