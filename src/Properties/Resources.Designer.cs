namespace Rendezesek.Properties {
    /// <summary>
    ///   A nyelvileg erősen típusos erőforrásosztály a lokalizált karakterláncok stb. kereséséhez.
    /// </summary>
    // Ez az osztály automatikusan egy StronglyTypedResourceBuilder hozta létre
    // az StronglyTypedResourceBuilder osztályhoz.EXE eszköz a ResGen vagy a Visual Studio későbbi belépési pontjával.
    // A tagok hozzáadásához vagy eltávolításához szerkessze a .ResX-fájlt, majd adja meg újra a ResGen
    // a --str parancssori kapcsolóval vagy újraépítheti a VS-projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Visszaadja az ebben az osztályban használt gyorsítótárazott ResourceManager példányt.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Rendezesek.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Felülbírálja az aktuális szál CurrentUICulture tulajdonságát az összes
        ///   erőforrás-keresési művelethez, amely ezt az
        ///   erősen típusos erőforrásosztályt használja.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
