/*
 * Defines small wrapper objects, each holding a single name, code or id value, that bill classes
 * use to reference related records. Each class implements Clone with MemberwiseClone. Because they
 * hold only a string or an int, the copy shares nothing mutable with its source.
 */
using System;

namespace Kingdee.AlleTra.BO.pub
{
    /// <summary>
    /// 名称字段
    /// </summary>
    public class NameField : ICloneable
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string FName { get; set; }

        /// <summary>
        /// A shallow copy is enough because the only field is an immutable string. Unlike the codes
        /// below, FName has no constructor default, so it is null on a new instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 用户Id字段
    /// </summary>
    public class UserIdField : ICloneable
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public int FUserID { get; set; }

        /// <summary>
        /// The only field is an int, so the copy is fully independent; FUserID defaults to 0.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 编码字段
    /// </summary>
    public class NumberField : ICloneable
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string FNumber { get; set; }

        /// <summary>
        /// FNumber starts empty, so a freshly created field is sent as an empty code rather than
        /// null.
        /// </summary>
        public NumberField()
        {
            this.FNumber = string.Empty;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 联系人编码字段
    /// </summary>
    public class ContactNumberField : ICloneable
    {
        /// <summary>
        /// 联系人编码
        /// </summary>
        public string FCONTACTNUMBER { get; set; }

        /// <summary>
        /// The contact code starts empty rather than null, matching NumberField.
        /// </summary>
        public ContactNumberField()
        {
            this.FCONTACTNUMBER = string.Empty;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 员工编码字段
    /// </summary>
    public class StaffField : ICloneable
    {
        /// <summary>
        /// 员工编码
        /// </summary>
        public string FSTAFFNUMBER { get; set; }

        /// <summary>
        /// The staff code starts empty rather than null; Clone below copies that single string.
        /// </summary>
        public StaffField()
        {
            this.FSTAFFNUMBER = string.Empty;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
