#pragma warning disable 1591

namespace CCWin.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CCWin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }

        internal static void SetCulture(global::System.Globalization.CultureInfo value) {
            resourceCulture = value;
        }

        internal static System.Drawing.Bitmap LoadBitmap16574() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16574), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16590() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16590), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16610() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16610), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static string LoadString16622() {
            return ResourceManager.GetString(GetResourceByKey(16622), resourceCulture);
        }
        internal static string LoadString16644() {
            return ResourceManager.GetString(GetResourceByKey(16644), resourceCulture);
        }
        internal static System.Drawing.Bitmap LoadBitmap16666() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16666), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap AlDateTimePicker {
            get {
                object obj = ResourceManager.GetObject("AlDateTimePicker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LoadBitmap16686() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16686), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16712() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16712), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16748() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16748), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16786() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16786), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16824() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16824), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16862() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16862), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16900() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16900), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16938() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16938), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16978() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16978), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap16992() {
            object obj = ResourceManager.GetObject(GetResourceByKey(16992), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17016() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17016), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17028() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17028), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17050() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17050), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17074() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17074), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17086() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17086), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17100() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17100), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17132() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17132), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17144() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17144), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17160() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17160), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17174() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17174), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17198() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17198), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17226() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17226), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17250() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17250), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17280() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17280), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17312() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17312), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17344() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17344), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17358() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17358), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17370() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17370), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17394() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17394), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17404() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17404), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17416() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17416), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17432() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17432), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17460() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17460), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Icon LoadIcon17476() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17476), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17490() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17490), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17504() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17504), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap ForeColor {
            get {
                object obj = ResourceManager.GetObject("ForeColor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap LoadBitmap17516() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17516), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17582() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17582), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17642() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17642), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17676() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17676), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17712() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17712), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17750() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17750), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17764() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17764), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17792() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17792), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17824() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17824), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17854() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17854), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17866() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17866), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17886() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17886), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17920() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17920), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17956() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17956), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap17994() {
            object obj = ResourceManager.GetObject(GetResourceByKey(17994), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18016() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18016), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18036() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18036), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18056() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18056), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18076() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18076), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18096() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18096), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18120() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18120), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18138() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18138), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Icon Information {
            get {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        internal static System.Drawing.Bitmap LoadBitmap18154() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18154), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18174() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18174), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18206() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18206), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18250() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18250), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18276() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18276), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18314() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18314), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18340() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18340), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18382() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18382), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18404() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18404), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18442() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18442), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18458() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18458), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18488() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18488), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18514() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18514), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18540() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18540), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18568() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18568), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18588() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18588), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18602() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18602), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18642() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18642), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18674() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18674), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18720() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18720), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18762() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18762), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18794() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18794), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18834() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18834), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18870() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18870), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18916() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18916), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18938() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18938), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18964() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18964), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap18992() {
            object obj = ResourceManager.GetObject(GetResourceByKey(18992), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19020() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19020), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19036() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19036), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19064() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19064), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19094() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19094), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19124() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19124), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19162() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19162), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19200() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19200), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19234() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19234), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19268() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19268), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19298() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19298), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19310() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19310), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19320() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19320), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19332() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19332), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19346() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19346), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19364() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19364), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19372() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19372), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19388() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19388), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static string LoadString19400() {
            return ResourceManager.GetString(GetResourceByKey(19400), resourceCulture);
        }
        internal static string LoadString19424() {
            return ResourceManager.GetString(GetResourceByKey(19424), resourceCulture);
        }
        internal static System.Drawing.Bitmap LoadBitmap19446() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19446), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19464() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19464), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19478() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19478), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19516() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19516), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19534() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19534), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19548() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19548), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19564() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19564), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19574() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19574), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Icon LoadIcon19612() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19612), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19632() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19632), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19644() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19644), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19656() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19656), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19684() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19684), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19718() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19718), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19754() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19754), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19790() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19790), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static string LoadString19802() {
            return ResourceManager.GetString(GetResourceByKey(19802), resourceCulture);
        }
        internal static string LoadString19826() {
            return ResourceManager.GetString(GetResourceByKey(19826), resourceCulture);
        }
        internal static System.Drawing.Bitmap LoadBitmap19848() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19848), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19870() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19870), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19890() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19890), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19904() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19904), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19928() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19928), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19952() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19952), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap19986() {
            object obj = ResourceManager.GetObject(GetResourceByKey(19986), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20018() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20018), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20050() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20050), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20086() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20086), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20120() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20120), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20174() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20174), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20220() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20220), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20266() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20266), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20308() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20308), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20332() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20332), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20354() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20354), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20408() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20408), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20432() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20432), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static string LoadString20462() {
            return ResourceManager.GetString(GetResourceByKey(20462), resourceCulture);
        }
        internal static System.Drawing.Bitmap LoadBitmap20494() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20494), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20516() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20516), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20542() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20542), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20572() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20572), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20612() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20612), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20646() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20646), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20658() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20658), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20676() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20676), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20688() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20688), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20720() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20720), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20742() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20742), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20764() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20764), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20776() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20776), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20792() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20792), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20838() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20838), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20884() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20884), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20930() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20930), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap20976() {
            object obj = ResourceManager.GetObject(GetResourceByKey(20976), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21024() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21024), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21070() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21070), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21116() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21116), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21164() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21164), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21192() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21192), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21224() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21224), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21268() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21268), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Icon LoadIcon21292() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21292), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21310() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21310), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21332() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21332), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21354() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21354), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21376() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21376), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21402() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21402), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21422() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21422), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        internal static System.Drawing.Bitmap LoadBitmap21444() {
            object obj = ResourceManager.GetObject(GetResourceByKey(21444), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static System.Drawing.Bitmap LoadRestoreNormalBitmap() {
            return LoadBitmap19754();
        }
        internal static string GetResourceByKey(int key) {
            return Resources2.ResourceLookup.GetString(key);
        }
    }
}

#pragma warning restore 1591
