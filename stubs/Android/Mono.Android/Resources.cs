// Stand-in for Android's resource system: ids come from the app's generated Resource class, values
// from the app's Resources/values/*.xml, copied beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        private static readonly Dictionary<int, (string Tipo, string Nome)> nomes = new Dictionary<int, (string, string)>();
        private static readonly Dictionary<(string, string), int> ids = new Dictionary<(string, string), int>();
        private static readonly Dictionary<(string, string), object> valores = new Dictionary<(string, string), object>();

        public static Resources Atual { get; } = new Resources();

        /// <summary>The folder that holds the app's Resources/ copy.</summary>
        public static string Pasta { get; private set; }

        private static readonly Dictionary<string, string> tipoDaClasse = new Dictionary<string, string>
        {
            ["Id"] = "id", ["Layout"] = "layout", ["String"] = "string", ["Color"] = "color", ["Dimension"] = "dimen", ["Array"] = "array",
            ["Drawable"] = "drawable", ["Mipmap"] = "mipmap", ["Animation"] = "anim", ["Menu"] = "menu", ["Style"] = "style",
            ["Integer"] = "integer", ["Boolean"] = "bool", ["Xml"] = "xml", ["Attribute"] = "attr", ["Raw"] = "raw"
        };

        /// <summary>Reads the ids of the app's Resource class and the values of its Resources/values files.</summary>
        public static void Carregar(Assembly aplicativo)
        {
            nomes.Clear();
            ids.Clear();
            valores.Clear();
            foreach (var referencia in aplicativo.GetReferencedAssemblies())
                Assembly.Load(referencia);
            var designer = aplicativo.GetCustomAttribute<ResourceDesignerAttribute>();
            var classe = designer == null ? null : aplicativo.GetType(designer.FullName, true);
            foreach (var aninhada in classe?.GetNestedTypes() ?? Type.EmptyTypes)
            {
                if (!tipoDaClasse.TryGetValue(aninhada.Name, out var tipo))
                    continue;
                foreach (var campo in aninhada.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)campo.GetValue(null);
                    nomes[id] = (tipo, campo.Name);
                    ids[(tipo, campo.Name)] = id;
                }
            }

            Pasta = Path.Combine(Path.GetDirectoryName(aplicativo.Location) ?? AppContext.BaseDirectory, "Resources");
            var pastaDeValores = Path.Combine(Pasta, "values");
            if (!Directory.Exists(pastaDeValores))
                return;
            foreach (var arquivo in Directory.GetFiles(pastaDeValores, "*.xml"))
                foreach (var elemento in XDocument.Load(arquivo).Root.Elements())
                {
                    var nome = (string)elemento.Attribute("name");
                    switch (elemento.Name.LocalName)
                    {
                        case "string-array":
                            valores[("array", nome)] = elemento.Elements("item").Select(i => Texto(i.Value)).ToArray();
                            break;
                        case "style":
                            break;
                        case "item":
                            valores[((string)elemento.Attribute("type"), nome)] = elemento.Value.Trim();
                            break;
                        default:
                            valores[(elemento.Name.LocalName, nome)] = elemento.Name.LocalName == "string" ? Texto(elemento.Value) : elemento.Value.Trim();
                            break;
                    }
                }
        }

        private static string Texto(string valor) => valor.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");

        public static int IdDoNome(string tipo, string nome) => ids.TryGetValue((tipo, nome), out var id) ? id : throw new KeyNotFoundException($"No resource {tipo}/{nome}.");

        public static string NomeDoId(int id) => nomes.TryGetValue(id, out var nome) ? nome.Nome : id.ToString(CultureInfo.InvariantCulture);

        /// <summary>A value written in a layout or resource: "@type/name" is looked up, anything else is literal.</summary>
        public static string Resolver(string valor)
        {
            if (valor == null || !valor.StartsWith("@", StringComparison.Ordinal) || !valor.Contains('/'))
                return valor;
            var partes = valor.TrimStart('@', '+').Split('/');
            return valores.TryGetValue((partes[0], partes[1]), out var v) ? Resolver(v as string) : valor;
        }

        private static object Valor(int id, string tipo)
        {
            if (!nomes.TryGetValue(id, out var nome) || (tipo != null && nome.Tipo != tipo) || !valores.TryGetValue(nome, out var valor))
                throw new NotFoundException($"Resource ID #0x{id:x}");
            return valor is string texto ? Resolver(texto) : valor;
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public string GetString(int id) => (string)Valor(id, "string");

        public string GetString(int id, params Java.Lang.Object[] formatArgs) =>
            string.Format(CultureInfo.CurrentCulture, Formato(GetString(id)), formatArgs.Select(a => (object)a?.ToString()).ToArray());

        public string[] GetStringArray(int id) => ((string[])Valor(id, "array")).Select(Resolver).ToArray();

        /// <summary>
        /// Only six- or eight-digit hex is handled. The resource compiler also accepts #RGB and
        /// #ARGB, which here are read as plain hex numbers, so "#FFF" gives 0x00000FFF.
        /// </summary>
        public int GetColor(int id) => Graphics.Color.ParseColor((string)Valor(id, "color")).ToArgb();

        public float GetDimension(int id)
        {
            var texto = (string)Valor(id, "dimen");
            var numero = new string(texto.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            // "12dp" gives 24 at density 2. The sp unit is not scaled by the font size here, and
            // pt, in and mm are returned unconverted, whereas Android turns them into pixels.
            return float.Parse(numero, CultureInfo.InvariantCulture) * (texto.EndsWith("dp") || texto.EndsWith("sp") ? DisplayMetrics.Density : 1);
        }

        /// <summary>
        /// The drawable only records its id and loads nothing, so an unknown id does not throw
        /// here; Android's GetDrawable loads the resource and throws NotFoundException for an
        /// unknown id.
        /// </summary>
        public Graphics.Drawables.Drawable GetDrawable(int id) => new Graphics.Drawables.Drawable { IdDoRecurso = id };

        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>Android's %1$s placeholders as .NET's {0}.</summary>
        private static string Formato(string texto)
        {
            var resultado = texto.Replace("{", "{{").Replace("}", "}}");
            for (var i = 1; i <= 9; i++)
                foreach (var tipo in new[] { "s", "d", "f", ".2f", ".1f" })
                    resultado = resultado.Replace($"%{i}${tipo}", "{" + (i - 1) + "}");
            var indice = 0;
            foreach (var tipo in new[] { "%s", "%d" })
                while (resultado.Contains(tipo))
                {
                    var pos = resultado.IndexOf(tipo, StringComparison.Ordinal);
                    resultado = resultado.Substring(0, pos) + "{" + indice++ + "}" + resultado.Substring(pos + 2);
                }
            return resultado;
        }
    }

    public class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at pt-BR here; Android takes the locale from the device settings.
        /// </summary>
        public Java.Util.Locale Locale { get; set; } = new Java.Util.Locale("pt", "BR");
    }
}

namespace Android.Content.Res
{
    /// <summary>The values of the attributes asked for, read from the attribute set by the attributes' names.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly Util.ConjuntoDeAtributos atributos;
        private readonly int[] ids;

        internal TypedArray(Util.IAttributeSet set, int[] attrs)
        {
            atributos = set as Util.ConjuntoDeAtributos;
            ids = attrs;
        }

        public float GetFloat(int index, float defValue) =>
            atributos != null && atributos.Valores.TryGetValue(Resources.NomeDoId(ids[index]), out var valor) ? float.Parse(valor, CultureInfo.InvariantCulture) : defValue;

        public void Recycle() { }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Density 2 with 1080×1920 pixels is fixed here; Android reads these values from the
        /// device's screen.
        /// </summary>
        public float Density { get; set; } = 2;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public DisplayMetricsDensity DensityDpi => (DisplayMetricsDensity)(int)(Density * 160);
        public const int DensityMedium = 160;
    }

    public enum DisplayMetricsDensity { Low = 120, Medium = 160, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640 }

    public interface IAttributeSet { }

    /// <summary>The app's own attributes (res-auto) an inflated element gives its view, by name.</summary>
    internal sealed class ConjuntoDeAtributos : IAttributeSet
    {
        public ConjuntoDeAtributos(System.Xml.Linq.XElement elemento)
        {
            Valores = elemento.Attributes().Where(a => a.Name.NamespaceName == "http://schemas.android.com/apk/res-auto")
                .ToDictionary(a => a.Name.LocalName, a => a.Value);
        }

        public Dictionary<string, string> Valores { get; }
    }

    public static class Log
    {
        /// <summary>
        /// Both methods write nothing and return 0; Android writes to the log and returns the
        /// number of bytes written.
        /// </summary>
        public static int Error(string tag, string format, params object[] args) => 0;
        public static int Info(string tag, string format, params object[] args) => 0;
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language, string country) { Language = language; Country = country; }
        public string Language { get; }
        public string Country { get; }
        public static Locale Default { get; set; } = new Locale("pt", "BR");
    }
}
