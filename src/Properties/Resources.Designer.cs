namespace Installer.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
 
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Installer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string str_are_you_sure {
            get {
                return ResourceManager.GetString("str_are_you_sure", resourceCulture);
            }
        }

        public static string str_are_you_sure_uninstall {
            get {
                return ResourceManager.GetString("str_are_you_sure_uninstall", resourceCulture);
            }
        }
        public static string str_back {
            get {
                return ResourceManager.GetString("str_back", resourceCulture);
            }
        }
        public static string str_cancel {
            get {
                return ResourceManager.GetString("str_cancel", resourceCulture);
            }
        }
        public static string str_cannot_copy_file {
            get {
                return ResourceManager.GetString("str_cannot_copy_file", resourceCulture);
            }
        }
        public static string str_cannot_create_folder {
            get {
                return ResourceManager.GetString("str_cannot_create_folder", resourceCulture);
            }
        }
        public static string str_cannot_install_service {
            get {
                return ResourceManager.GetString("str_cannot_install_service", resourceCulture);
            }
        }
        public static string str_cannot_save_xml {
            get {
                return ResourceManager.GetString("str_cannot_save_xml", resourceCulture);
            }
        }
        public static string str_cannot_start_service {
            get {
                return ResourceManager.GetString("str_cannot_start_service", resourceCulture);
            }
        }
        public static string str_cannot_uninstall_service {
            get {
                return ResourceManager.GetString("str_cannot_uninstall_service", resourceCulture);
            }
        }
        public static string str_cant_uninstall {
            get {
                return ResourceManager.GetString("str_cant_uninstall", resourceCulture);
            }
        }
        public static string str_cb_not_found {
            get {
                return ResourceManager.GetString("str_cb_not_found", resourceCulture);
            }
        }
        public static string str_cb_settings_desc {
            get {
                return ResourceManager.GetString("str_cb_settings_desc", resourceCulture);
            }
        }
        public static string str_cb_version_mismatch {
            get {
                return ResourceManager.GetString("str_cb_version_mismatch", resourceCulture);
            }
        }
        public static string str_check {
            get {
                return ResourceManager.GetString("str_check", resourceCulture);
            }
        }
        public static string str_check_landalia_env {
            get {
                return ResourceManager.GetString("str_check_landalia_env", resourceCulture);
            }
        }
        public static string str_check_req {
            get {
                return ResourceManager.GetString("str_check_req", resourceCulture);
            }
        }
        public static string str_computebox {
            get {
                return ResourceManager.GetString("str_computebox", resourceCulture);
            }
        }
        public static string str_computebox_fwver {
            get {
                return ResourceManager.GetString("str_computebox_fwver", resourceCulture);
            }
        }
        public static string str_copy_files {
            get {
                return ResourceManager.GetString("str_copy_files", resourceCulture);
            }
        }
        public static string str_finish {
            get {
                return ResourceManager.GetString("str_finish", resourceCulture);
            }
        }
        public static string str_install {
            get {
                return ResourceManager.GetString("str_install", resourceCulture);
            }
        }
        public static string str_install_completed {
            get {
                return ResourceManager.GetString("str_install_completed", resourceCulture);
            }
        }
        public static string str_install_failed {
            get {
                return ResourceManager.GetString("str_install_failed", resourceCulture);
            }
        }
        public static string str_install_service {
            get {
                return ResourceManager.GetString("str_install_service", resourceCulture);
            }
        }
        public static string str_installing_desc {
            get {
                return ResourceManager.GetString("str_installing_desc", resourceCulture);
            }
        }
        public static string str_ip_address {
            get {
                return ResourceManager.GetString("str_ip_address", resourceCulture);
            }
        }
        public static string str_ip_invalid {
            get {
                return ResourceManager.GetString("str_ip_invalid", resourceCulture);
            }
        }
        public static string str_landalia_not_found {
            get {
                return ResourceManager.GetString("str_landalia_not_found", resourceCulture);
            }
        }
        public static string str_modify_repair {
            get {
                return ResourceManager.GetString("str_modify_repair", resourceCulture);
            }
        }
        public static string str_name {
            get {
                return ResourceManager.GetString("str_name", resourceCulture);
            }
        }
        public static string str_next {
            get {
                return ResourceManager.GetString("str_next", resourceCulture);
            }
        }
        public static string str_program_setup {
            get {
                return ResourceManager.GetString("str_program_setup", resourceCulture);
            }
        }
        public static string str_registry {
            get {
                return ResourceManager.GetString("str_registry", resourceCulture);
            }
        }
        public static string str_rsi {
            get {
                return ResourceManager.GetString("str_rsi", resourceCulture);
            }
        }
        public static string str_rsi_settings_desc {
            get {
                return ResourceManager.GetString("str_rsi_settings_desc", resourceCulture);
            }
        }
        public static string str_select_desc {
            get {
                return ResourceManager.GetString("str_select_desc", resourceCulture);
            }
        }
        public static string str_serial {
            get {
                return ResourceManager.GetString("str_serial", resourceCulture);
            }
        }
        public static string str_set_ips_desc {
            get {
                return ResourceManager.GetString("str_set_ips_desc", resourceCulture);
            }
        }
        public static string str_subnet_invalid {
            get {
                return ResourceManager.GetString("str_subnet_invalid", resourceCulture);
            }
        }
        public static string str_subnet_mask {
            get {
                return ResourceManager.GetString("str_subnet_mask", resourceCulture);
            }
        }
        public static string str_uninstall {
            get {
                return ResourceManager.GetString("str_uninstall", resourceCulture);
            }
        }
        public static string str_uninstall_successful {
            get {
                return ResourceManager.GetString("str_uninstall_successful", resourceCulture);
            }
        }
        public static string str_version_mismatch_update {
            get {
                return ResourceManager.GetString("str_version_mismatch_update", resourceCulture);
            }
        }
        public static string str_welcome_desc {
            get {
                return ResourceManager.GetString("str_welcome_desc", resourceCulture);
            }
        }
        public static string str_welcome_title {
            get {
                return ResourceManager.GetString("str_welcome_title", resourceCulture);
            }
        }
    }
}
