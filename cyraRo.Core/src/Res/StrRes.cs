using System.Configuration;

namespace cyraRo.Res
{
    /// <summary>
    /// The shared string values of every part. The cloud base URLs come from the appSettings of
    /// the running exe's config file.
    /// </summary>
    public static class StrRes
    {
        public static readonly string cs_cyraro_base_url = ConfigurationManager.AppSettings["cs_cyraro_base_url"] ?? string.Empty;
        public static readonly string cs_user_base_url = ConfigurationManager.AppSettings["cs_user_base_url"] ?? string.Empty;

        // Cloud API paths, appended to cs_cyraro_base_url, and local file names
        public const string cs_Api_Form_Get = "Api/Form/Get";
        public const string cs_Api_Interface_Get = "Api/Interface/Get";
        public const string cs_Api_Log_TongJi = "Api/Log/TongJi";
        public const string cs_Api_Pay_Create = "Api/Pay/Create";
        public const string cs_Api_Pay_Validate = "Api/Pay/Validate";
        public const string cs_api_form_woadd = "api/form/woadd";
        public const string cs_api_form_wodel = "api/form/wodel";
        public const string cs_api_form_woupdate = "api/form/woupdate";
        public const string cs_api_form_xzlist = "api/form/xzlist";
        public const string cs_api_interface_add = "api/interface/add";
        public const string cs_api_interface_del = "api/interface/del";
        public const string cs_api_interface_goumai = "api/interface/goumai";
        public const string cs_api_interface_mylist = "api/interface/mylist";
        public const string cs_api_interface_update = "api/interface/update";
        public const string cs_api_shujuyuan_add = "api/shujuyuan/add";
        public const string cs_api_shujuyuan_del = "api/shujuyuan/del";
        public const string cs_api_shujuyuan_leixing = "api/shujuyuan/leixing";
        public const string cs_api_shujuyuan_list = "api/shujuyuan/list";
        public const string cs_api_shujuyuan_update = "api/shujuyuan/update";
        public const string cs_api_system_cslist = "api/system/cslist";
        public const string cs_api_system_delwoxt = "api/system/delwoxt";
        public const string cs_api_system_fenlei = "api/system/fenlei";
        public const string cs_api_system_woadd = "api/system/woadd";
        public const string cs_api_system_woupdate = "api/system/woupdate";
        public const string cs_api_system_xt = "api/system/xt";
        public const string cs_api_system_xzlist = "api/system/xzlist";
        public const string cs_api_user_login = "api/user/login";
        public const string cs_db_config = "xs.db";
        public const string cs_default_dsclass = "MySQL";
        public const string cs_pay_url = "pay";
        public const string cs_update_url = "api/update";
        public const string cs_version_file = "version.json";
        public const string cs_version_url = "api/version";

        // Cloud log API path
        public const string csc_Api_Log_Add = "Api/Log/Add";

        // Field and column names
        public const string csf_access_token = "access_token";
        public const string csf_begin_time = "begin_time";
        public const string csf_bz = "bz";
        public const string csf_c_bd_id = "c_bd_id";
        public const string csf_c_ds_id = "c_ds_id";
        public const string csf_c_xt_id = "c_xt_id";
        public const string csf_cds_json = "cds_json";
        public const string csf_cfg_id = "cfg_id";
        public const string csf_cfg_json = "cfg_json";
        public const string csf_cform_json = "cform_json";
        public const string csf_code = "code";
        public const string csf_crt_time = "crt_time";
        public const string csf_data = "data";
        public const string csf_data_size = "data_size";
        public const string csf_db_type_name = "db_type_name";
        public const string csf_ds_class = "ds_class";
        public const string csf_ds_id = "ds_id";
        public const string csf_ds_name = "ds_name";
        public const string csf_end_time = "end_time";
        public const string csf_field_desc = "field_desc";
        public const string csf_field_map = "field_map";
        public const string csf_field_name = "field_name";
        public const string csf_field_seq = "field_seq";
        public const string csf_from_field_name = "from_field_name";
        public const string csf_id = "_id";
        public const string csf_intf_id = "intf_id";
        public const string csf_is_enabled = "is_enabled";
        public const string csf_is_logged = "is_logged";
        public const string csf_is_posted = "is_posted";
        public const string csf_is_same_time = "is_same_time";
        public const string csf_is_save_result = "is_save_result";
        public const string csf_is_successed = "is_successed";
        public const string csf_is_synced = "is_synced";
        public const string csf_is_used = "is_used";
        public const string csf_is_weblog = "is_weblog";
        public const string csf_last_pk_id = "last_pk_id";
        public const string csf_last_upd_time = "last_upd_time";
        public const string csf_log_ds_id = "log_ds_id";
        public const string csf_log_type = "log_type";
        public const string csf_logds_json = "logds_json";
        public const string csf_max_mem = "max_mem";
        public const string csf_me = "me";
        public const string csf_msg = "msg";
        public const string csf_net_flow = "net_flow";
        public const string csf_out_date = "out_date";
        public const string csf_per_read = "per_read";
        public const string csf_per_save = "per_save";
        public const string csf_pk_id = "pk_id";
        public const string csf_process_id = "process_id";
        public const string csf_remark = "remark";
        public const string csf_result_id = "result_id";
        public const string csf_return_id = "return_id";
        public const string csf_rows_count = "rows_count";
        public const string csf_sys_class = "sys_class";
        public const string csf_sys_db_name = "sys_db_name";
        public const string csf_sys_full_name = "sys_full_name";
        public const string csf_sys_host = "sys_host";
        public const string csf_sys_id = "sys_id";
        public const string csf_sys_port = "sys_port";
        public const string csf_sys_type_name = "sys_type_name";
        public const string csf_sys_type_no = "sys_type_no";
        public const string csf_sys_user_no = "sys_user_no";
        public const string csf_sys_user_pswd = "sys_user_pswd";
        public const string csf_task_id = "task_id";
        public const string csf_task_json = "task_json";
        public const string csf_task_time_out = "task_time_out";
        public const string csf_time_unit = "time_unit";
        public const string csf_tj = "tj";
        public const string csf_to_field_name = "to_field_name";
        public const string csf_upd_time = "upd_time";
        public const string csf_user_id = "user_id";
        public const string csf_x_bd_id = "x_bd_id";
        public const string csf_x_ds_id = "x_ds_id";
        public const string csf_x_xt_id = "x_xt_id";
        public const string csf_xds_json = "xds_json";
        public const string csf_xform_json = "xform_json";
        public const string csf_yxjg = "yxjg";
        public const string csf_zt = "zt";
        public const string csf_zt_code = "zt_code";
        public const string csf_ztcode_invalid = "10";
        public const string csf_ztcode_normal = "1";
        public const string csf_ztcode_notenabled = "2";

        // Table names of the local SQLite databases
        public const string cst_cfg = "t_cfg";
        public const string cst_ds = "t_ds";
        public const string cst_heart_beat = "t_heart_beat";
        public const string cst_last_upd_time = "t_last_upd_time";
        public const string cst_run_result = "t_run_result";
        public const string cst_save_all = "t_save_all";
        public const string cst_save_error = "t_save_error";
        public const string cst_task = "t_task";
        public const string cst_task_zt = "t_task_zt";

        // Numeric flags held as text
        public const string num_0 = "0";
        public const string num_1 = "1";

        // Result codes ("0" is success), names and formats
        public const string s_alletra = "alletra";
        public const string s_app_config = "app_config";
        public const string s_bexe_name = "cyraRo.InstW";
        public const string s_cyraro_exe = "cyraRo.exe";
        public const string s_cyraro_plugins = "cyraRo.Plugins";
        public const string s_data_log = "cyraro_data_log_";
        public const string s_error = "1";
        public const string s_failure = "-1";
        public const string s_is_enabled = "1";
        public const string s_net_port = "9100";
        public const string s_ok = "0";
        public const string s_other = "其他";
        public const string s_plugin_path = "plugins";
        public const string s_run_path = "run";
        public const string s_time_format = "yyyy-MM-dd HH:mm:ss";
        public const string s_un_enabled = "0";
        public const string s_updater_exename = "cyraRo.Updater.exe";
    }
}
