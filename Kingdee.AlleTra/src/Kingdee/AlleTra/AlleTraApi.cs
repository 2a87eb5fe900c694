/*
 * Builds the full web API address for a form operation by appending a fixed service path to the
 * base address the caller passes in. Two static overloads do the same mapping: one takes an
 * AlleTraActionEnum value, the other takes an operation name in English (any case) or as a Chinese
 * alias. Each overload picks the operation segment with a switch and builds the DynamicFormService
 * address. It then replaces that address with the AuthService ValidateUser address when the
 * operation is the login one. No state is kept, and baseUrl is used exactly as given, so a
 * trailing slash on it ends up doubled in the result.
 */
using System;

namespace Kingdee.AlleTra
{
    /// <summary>
    /// AlleTra的Url类
    /// </summary>
    public class AlleTraApi
    {
        /// <summary>
        /// 根据功能枚举返回请求的完整URL
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="actionEnum"></param>
        /// <returns></returns>
        public static string GetUrl(string baseUrl, BO.pub.AlleTraActionEnum actionEnum)
        {
            // Stays empty for enum values that have no case below, such as ValidateUser, whose
            // address is set after the switch.
            string action = string.Empty;
            switch (actionEnum)
            {
                case BO.pub.AlleTraActionEnum.Allocate:
                    action = "Allocate";
                    break;
                case BO.pub.AlleTraActionEnum.Audit:
                    action = "Audit";
                    break;
                case BO.pub.AlleTraActionEnum.BatchSave:
                    action = "BatchSave";
                    break;
                case BO.pub.AlleTraActionEnum.Delete:
                    action = "Delete";
                    break;
                case BO.pub.AlleTraActionEnum.Draft:
                    action = "Draft";
                    break;
                case BO.pub.AlleTraActionEnum.ExecuteBillQuery:
                    action = "ExecuteBillQuery";
                    break;
                case BO.pub.AlleTraActionEnum.ExcuteOperation:
                    action = "ExcuteOperation";
                    break;
                case BO.pub.AlleTraActionEnum.GroupSave:
                    action = "GroupSave";
                    break;
                case BO.pub.AlleTraActionEnum.Push:
                    action = "Push";
                    break;
                case BO.pub.AlleTraActionEnum.Save:
                    action = "Save";
                    break;
                case BO.pub.AlleTraActionEnum.Submit:
                    action = "Submit";
                    break;
                case BO.pub.AlleTraActionEnum.UnAudit:
                    action = "UnAudit";
                    break;
                case BO.pub.AlleTraActionEnum.View:
                    action = "View";
                    break;

            }
            // Example: baseUrl "B" with Audit gives
            // "B/Kingdee.BOS.WebApi.ServicesStub.DynamicFormService.Audit.common.kdsvc".
            string url = baseUrl + "/Kingdee.BOS.WebApi.ServicesStub.DynamicFormService." + action + ".common.kdsvc";

            // Login goes to a different service, so it overwrites the address built above instead
            // of having its own case in the switch.
            if (actionEnum == BO.pub.AlleTraActionEnum.ValidateUser)
                url = baseUrl + "/Kingdee.BOS.WebApi.ServicesStub.AuthService.ValidateUser.common.kdsvc";

            return url;
        }

        /// <summary>
        /// 根据操作名称返回请求的完整URL
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public static string GetUrl(string baseUrl, string action)
        {
            // Lower-casing lets "Audit", "AUDIT" and "audit" reach the same case, which is why
            // every case label is lower-case; the Chinese aliases are unaffected. A null action
            // throws here.
            var lowerAction = action.ToLower();
            string act = string.Empty;
            switch (lowerAction)
            {
                case "allocate":
                case "分配":
                    act = "Allocate";
                    break;
                case "audit":
                case "审核":
                    act = "Audit";
                    break;
                case "batchsave":
                case "批量保存":
                    act = "BatchSave";
                    break;
                case "delete":
                case "删除":
                    act = "Delete";
                    break;
                case "draft":
                case "暂存":
                    act = "Draft";
                    break;
                case "executebillquery":
                case "单据查询":
                    act = "ExecuteBillQuery";
                    break;
                case "excuteoperation":
                case "作废":
                    act = "ExcuteOperation";
                    break;
                case "groupsave":
                case "分组保存":
                    act = "GroupSave";
                    break;
                case "push":
                case "下推":
                    act = "Push";
                    break;
                case "save":
                case "保存":
                    act = "Save";
                    break;
                case "submit":
                case "提交":
                    act = "Submit";
                    break;
                case "unaudit":
                case "反审核":
                    act = "UnAudit";
                    break;
                case "view":
                case "查看":
                    act = "View";
                    break;
            }
            // A name that matches no case leaves act empty. The English and Chinese login names
            // are handled only by the check that follows.
            string url = baseUrl + "/Kingdee.BOS.WebApi.ServicesStub.DynamicFormService." + act + ".common.kdsvc";
            // Compares the lowered name, so "ValidateUser" and "VALIDATEUSER" both select the
            // login address.
            if (lowerAction == "validateuser" || lowerAction == "登录")
                url = baseUrl + "/Kingdee.BOS.WebApi.ServicesStub.AuthService.ValidateUser.common.kdsvc";

            return url;
        }
    }
}
