/*
 * Exposes the images embedded in this assembly's resource file as typed static properties, so
 * forms can use a property instead of looking up a key by string. Every image property takes the
 * same path: it reads the lazily created ResourceManager, asks it for the object stored under one
 * fixed key with the culture held in resourceCulture, and casts the result to Bitmap. The only
 * shared state is those two static fields. Setting Culture before reading an image changes which
 * localized variant the manager looks for, while leaving it null defers to the current thread's UI
 * culture.
 */
namespace TorneLio.Properties {
    /// <summary>Uma classe fortemente tipados de recurso para pesquisar seqüências de caracteres localizadas etc.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager for the whole class. It stays null until the ResourceManager property is
        /// first read, and after that every image getter reuses it, so the resource set is located
        /// once rather than on each read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetObject call below. While it is null, ResourceManager falls
        /// back to the calling thread's CurrentUICulture, so two threads can see different
        /// variants. Once it is set, the same culture applies to all threads, because the field is
        /// static.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The class has only static members and this constructor does nothing. The attribute
        /// silences the analyzer warning about a constructor that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>Retorna a instância armazenada em cache de ResourceManager usada por essa classe.</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Every image getter goes through this accessor, so the first image read anywhere in
            // the program is what triggers construction of the manager.
            get {
                // A reference comparison against null decides whether this is the first read; from
                // the second read on, the branch is skipped and the stored instance is returned.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // resources file, and the assembly given is the one searched for it. If that
                    // file is renamed or moved to another namespace, construction still succeeds,
                    // but the first GetObject call throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorneLio.Properties.Resources", typeof(Resources).Assembly);
                    // Storing the manager lets later reads of this property, and all image
                    // getters, skip construction and share one manager along with the resource
                    // sets it has already loaded.
                    resourceMan = temp;
                }
                // Returns the same instance on every read after the first, so callers may keep or
                // compare the reference.
                return resourceMan;
            }
        }
        
        /// <summary>Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos usando esta classe de recurso fortemente tipado.</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last assigned; nothing in this class assigns it, so it reads
            // null until a caller sets it.
            get {
                // A null value here means image lookups follow the current thread's UI culture
                // rather than a fixed one.
                return resourceCulture;
            }
            // Any CultureInfo is accepted, including null, which restores the thread-based
            // fallback.
            set {
                // The new culture takes effect on the next image read only; bitmaps already
                // returned by earlier reads are not looked up again.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Reads the image stored under key "1". An identifier cannot start with a digit, so
        /// numeric keys get a leading underscore in the property name, while the lookup still uses
        /// the bare key.
        /// </summary>
        internal static System.Drawing.Bitmap _1 {
            get {
                // Trace of a read of _1: ResourceManager is read, which builds the manager on
                // first use, then GetObject("1", resourceCulture) runs. With resourceCulture null,
                // the manager tries the current UI culture, then its parent cultures, then the
                // neutral resources embedded in this assembly.
                object obj = ResourceManager.GetObject("1", resourceCulture);
                // A missing key makes GetObject return null, and a direct cast passes that null
                // through, so the caller receives null rather than an exception. If the key held
                // an object that is not a Bitmap, this cast would throw InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is matched as a string, not as a number, so "10" and "1" are unrelated entries,
        /// and neither read can return the other's image.
        /// </summary>
        internal static System.Drawing.Bitmap _10 {
            get {
                object obj = ResourceManager.GetObject("10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// No field in this class stores the returned Bitmap, so each read of this property
        /// performs a fresh lookup through the manager.
        /// </summary>
        internal static System.Drawing.Bitmap _132 {
            get {
                object obj = ResourceManager.GetObject("132", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _16 {
            get {
                object obj = ResourceManager.GetObject("16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _161 {
            get {
                object obj = ResourceManager.GetObject("161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2 {
            get {
                object obj = ResourceManager.GetObject("2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _22 {
            get {
                object obj = ResourceManager.GetObject("22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _23 {
            get {
                object obj = ResourceManager.GetObject("23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _3 {
            get {
                object obj = ResourceManager.GetObject("3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _30 {
            get {
                object obj = ResourceManager.GetObject("30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A key that mixes digits and letters follows the same rule as purely numeric keys: the
        /// underscore is added only to the property name, and the key keeps its exact text.
        /// </summary>
        internal static System.Drawing.Bitmap _30b {
            get {
                object obj = ResourceManager.GetObject("30b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _34z {
            get {
                object obj = ResourceManager.GetObject("34z", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _36 {
            get {
                object obj = ResourceManager.GetObject("36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _36b {
            get {
                object obj = ResourceManager.GetObject("36b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// If the culture in resourceCulture has no entry for this key, the manager falls back to
        /// the parent and then neutral resources before returning null.
        /// </summary>
        internal static System.Drawing.Bitmap _44b {
            get {
                object obj = ResourceManager.GetObject("44b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Reading this property and _58 or any other getter in turn shares the same manager and
        /// culture, so a change to Culture between two reads can make them come from different
        /// localized sets.
        /// </summary>
        internal static System.Drawing.Bitmap _5 {
            get {
                object obj = ResourceManager.GetObject("5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _58 {
            get {
                object obj = ResourceManager.GetObject("58", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _61 {
            get {
                object obj = ResourceManager.GetObject("61", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _68 {
            get {
                object obj = ResourceManager.GetObject("68", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _7 {
            get {
                object obj = ResourceManager.GetObject("7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _72 {
            get {
                object obj = ResourceManager.GetObject("72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _77 {
            get {
                object obj = ResourceManager.GetObject("77", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This key both starts with a digit and contains an underscore. Only a leading underscore
        /// is added for the property name; the inner underscore is part of the key itself.
        /// </summary>
        internal static System.Drawing.Bitmap _7767_64x64 {
            get {
                object obj = ResourceManager.GetObject("7767_64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _78 {
            get {
                object obj = ResourceManager.GetObject("78", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _94 {
            get {
                object obj = ResourceManager.GetObject("94", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This key itself begins with an underscore, so the property name equals the key with no
        /// extra prefix. The following three getters follow the same pattern.
        /// </summary>
        internal static System.Drawing.Bitmap _cancelar {
            get {
                object obj = ResourceManager.GetObject("_cancelar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _excluir {
            get {
                object obj = ResourceManager.GetObject("_excluir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _gravar {
            get {
                object obj = ResourceManager.GetObject("_gravar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _incluir {
            get {
                object obj = ResourceManager.GetObject("_incluir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The property is internal, so these images can be read only from code in this assembly.
        /// </summary>
        internal static System.Drawing.Bitmap acessosistema {
            get {
                object obj = ResourceManager.GetObject("acessosistema", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap araucaria4 {
            get {
                object obj = ResourceManager.GetObject("araucaria4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key contains hyphens, which identifiers cannot hold, so the property name has an
        /// underscore in place of each one. Renaming the property leaves the lookup unchanged.
        /// Renaming the key in the resource file breaks it, and this getter then returns null.
        /// </summary>
        internal static System.Drawing.Bitmap azul_gradiente_1258_48250 {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_1258-48250", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex2 {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Getters whose names differ only by a suffix are separate resource entries with separate
        /// keys; nothing in this class derives one image from another or picks between them.
        /// </summary>
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex2025 {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex2025", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex2026 {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex2026", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex2026b {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex2026b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap azul_gradiente_logo_altevex2026c {
            get {
                object obj = ResourceManager.GetObject("azul-gradiente_logo_altevex2026c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap browse {
            get {
                object obj = ResourceManager.GetObject("browse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returned as a plain Bitmap; any transparency comes from the stored image data, since
        /// this getter applies no processing.
        /// </summary>
        internal static System.Drawing.Bitmap cancel_transparent {
            get {
                object obj = ResourceManager.GetObject("cancel_transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cancel2_transparent {
            get {
                object obj = ResourceManager.GetObject("cancel2_transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap carregando {
            get {
                object obj = ResourceManager.GetObject("carregando", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A name that differs from another only by a trailing digit is still an independent key,
        /// so deleting one entry does not affect the other's lookup.
        /// </summary>
        internal static System.Drawing.Bitmap carregando2 {
            get {
                object obj = ResourceManager.GetObject("carregando2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap consultar {
            get {
                object obj = ResourceManager.GetObject("consultar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap doc_add {
            get {
                object obj = ResourceManager.GetObject("doc_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap doc_edit {
            get {
                object obj = ResourceManager.GetObject("doc_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap doc_remove {
            get {
                object obj = ResourceManager.GetObject("doc_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap doc_save {
            get {
                object obj = ResourceManager.GetObject("doc_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap enviar {
            get {
                object obj = ResourceManager.GetObject("enviar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like the pair above it, this getter maps one-to-one to its own key; the digit in the
        /// name comes from the stored key.
        /// </summary>
        internal static System.Drawing.Bitmap exit1 {
            get {
                object obj = ResourceManager.GetObject("exit1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f_moved {
            get {
                object obj = ResourceManager.GetObject("f_moved", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap f_moved1 {
            get {
                object obj = ResourceManager.GetObject("f_moved1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fundo003 {
            get {
                object obj = ResourceManager.GetObject("fundo003", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fundo009 {
            get {
                object obj = ResourceManager.GetObject("fundo009", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fundo010 {
            get {
                object obj = ResourceManager.GetObject("fundo010", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fundo013 {
            get {
                object obj = ResourceManager.GetObject("fundo013", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The getter applies no resizing; the Bitmap has whatever dimensions the stored image has.
        /// </summary>
        internal static System.Drawing.Bitmap fundo1920x1200 {
            get {
                object obj = ResourceManager.GetObject("fundo1920x1200", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This key contains spaces, which become underscores in the property name. The lookup
        /// string keeps the spaces, so the key in the resource file must keep them too.
        /// </summary>
        internal static System.Drawing.Bitmap Gif_Carregando_030_Baixe_Renders {
            get {
                object obj = ResourceManager.GetObject("Gif Carregando 030 Baixe Renders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hand_oie_transparent {
            get {
                object obj = ResourceManager.GetObject("hand_oie_transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icone_cancel_transp {
            get {
                object obj = ResourceManager.GetObject("icone_cancel_transp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icone_cancel2_transp {
            get {
                object obj = ResourceManager.GetObject("icone_cancel2_transp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icone_ok_transp {
            get {
                object obj = ResourceManager.GetObject("icone_ok_transp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icone_ok2_transp {
            get {
                object obj = ResourceManager.GetObject("icone_ok2_transp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap impressora4 {
            get {
                object obj = ResourceManager.GetObject("impressora4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap impressora9 {
            get {
                object obj = ResourceManager.GetObject("impressora9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Lookups are case-sensitive here because the manager's IgnoreCase stays at its default of
        /// false. The key must match this exact upper-case spelling, and a lower-case variant would
        /// return null.
        /// </summary>
        internal static System.Drawing.Bitmap INDBUL3A {
            get {
                object obj = ResourceManager.GetObject("INDBUL3A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap indtextb {
            get {
                object obj = ResourceManager.GetObject("indtextb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap indtextb1 {
            get {
                object obj = ResourceManager.GetObject("indtextb1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The hyphens in this key appear as underscores in the property name; the lookup uses the
        /// hyphenated text.
        /// </summary>
        internal static System.Drawing.Bitmap istockphoto_1195135474_1024x1024 {
            get {
                object obj = ResourceManager.GetObject("istockphoto-1195135474-1024x1024", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap itphotos_3114 {
            get {
                object obj = ResourceManager.GetObject("itphotos_3114", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap login2 {
            get {
                object obj = ResourceManager.GetObject("login2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo_2 {
            get {
                object obj = ResourceManager.GetObject("logo_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo_2borda {
            get {
                object obj = ResourceManager.GetObject("logo_2borda", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This key contains spaces, which are replaced by underscores in the property name. The
        /// two getters that follow share its prefix but are stored as separate entries, so each
        /// size is its own image and none is scaled from another.
        /// </summary>
        internal static System.Drawing.Bitmap Logo_Prefeitura_ALTEVEX_1867x180 {
            get {
                object obj = ResourceManager.GetObject("Logo Prefeitura ALTEVEX_1867x180", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo_Prefeitura_ALTEVEX_668x292 {
            get {
                object obj = ResourceManager.GetObject("Logo Prefeitura ALTEVEX_668x292", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo_Prefeitura_ALTEVEX_96x43 {
            get {
                object obj = ResourceManager.GetObject("Logo Prefeitura ALTEVEX_96x43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo2_ALTEVEX_668x292 {
            get {
                object obj = ResourceManager.GetObject("Logo2_ALTEVEX_668x292", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Here a space followed by an underscore in the key produces a double underscore in the
        /// property name, because each character is mapped on its own.
        /// </summary>
        internal static System.Drawing.Bitmap Logo2025__160x38 {
            get {
                object obj = ResourceManager.GetObject("Logo2025 _160x38", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo2025_Prefeitura_ALTEVEX_1867x180 {
            get {
                object obj = ResourceManager.GetObject("Logo2025 Prefeitura ALTEVEX_1867x180", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo2025_Prefeitura_ALTEVEX_668x292 {
            get {
                object obj = ResourceManager.GetObject("Logo2025 Prefeitura ALTEVEX_668x292", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo2025_Prefeitura_ALTEVEX_96x43 {
            get {
                object obj = ResourceManager.GetObject("Logo2025 Prefeitura ALTEVEX_96x43", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logocohab2018 {
            get {
                object obj = ResourceManager.GetObject("logocohab2018", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A single hyphen in the key becomes an underscore in the property name, and the lookup
        /// keeps the hyphen.
        /// </summary>
        internal static System.Drawing.Bitmap MESSAGE_1 {
            get {
                object obj = ResourceManager.GetObject("MESSAGE-1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mutuarios {
            get {
                object obj = ResourceManager.GetObject("mutuarios", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap newlogo2_2184x430 {
            get {
                object obj = ResourceManager.GetObject("newlogo2_2184x430", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pagamentos {
            get {
                object obj = ResourceManager.GetObject("pagamentos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paper_05 {
            get {
                object obj = ResourceManager.GetObject("paper_05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap search {
            get {
                object obj = ResourceManager.GetObject("search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sms_733533 {
            get {
                object obj = ResourceManager.GetObject("sms_733533", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sms2 {
            get {
                object obj = ResourceManager.GetObject("sms2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// As with every getter here, a failure to find the resources file at all surfaces on this
        /// read as an exception from the manager, not as null.
        /// </summary>
        internal static System.Drawing.Bitmap undo {
            get {
                object obj = ResourceManager.GetObject("undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap urgent {
            get {
                object obj = ResourceManager.GetObject("urgent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap visor46 {
            get {
                object obj = ResourceManager.GetObject("visor46", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap whats2024a {
            get {
                object obj = ResourceManager.GetObject("whats2024a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap whats2024c {
            get {
                object obj = ResourceManager.GetObject("whats2024c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key and the property name are identical, and the mixed case is kept, so the lookup
        /// must match that casing exactly.
        /// </summary>
        internal static System.Drawing.Bitmap Whatsapp_unnamed {
            get {
                object obj = ResourceManager.GetObject("Whatsapp_unnamed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
