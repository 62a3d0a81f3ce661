namespace ServiceDesktop.Infrastructure.Shell.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ServiceDesktop.Infrastructure.Shell.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
get {
                return resourceCulture;
            }
set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap appLogo {
get {
                object obj = ResourceManager.GetObject("appLogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap appLogo1 {
get {
                object obj = ResourceManager.GetObject("appLogo1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap appLogo2 {
get {
                object obj = ResourceManager.GetObject("appLogo2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap appLogo3 {
get {
                object obj = ResourceManager.GetObject("appLogo3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap arrow_small {
get {
                object obj = ResourceManager.GetObject("arrow_small", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap common_problem_32 {
get {
                object obj = ResourceManager.GetObject("common_problem_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exit {
get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap fix0 {
get {
                object obj = ResourceManager.GetObject("fix0", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap fix1 {
get {
                object obj = ResourceManager.GetObject("fix1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HeaderPic_PleaseLogin {
get {
                object obj = ResourceManager.GetObject("HeaderPic_PleaseLogin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap home_32 {
get {
                object obj = ResourceManager.GetObject("home_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap line_btn {
get {
                object obj = ResourceManager.GetObject("line_btn", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logo_about {
get {
                object obj = ResourceManager.GetObject("logo_about", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Online_customer_32 {
get {
                object obj = ResourceManager.GetObject("Online_customer_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Patch_published_32 {
get {
                object obj = ResourceManager.GetObject("Patch_published_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Patch_update_32 {
get {
                object obj = ResourceManager.GetObject("Patch_update_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap submit_questions_32 {
get {
                object obj = ResourceManager.GetObject("submit_questions_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sys_close {
get {
                object obj = ResourceManager.GetObject("sys_close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sys_dropdown {
get {
                object obj = ResourceManager.GetObject("sys_dropdown", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sys_messagebox {
get {
                object obj = ResourceManager.GetObject("sys_messagebox", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sys_minimize {
get {
                object obj = ResourceManager.GetObject("sys_minimize", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap UserInfo_Header_pic {
get {
                object obj = ResourceManager.GetObject("UserInfo_Header_pic", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
