/*
 * Holds the details of one entry: identifier, path, names, enabled flag, company and product data,
 * size and modification date. Two read-only properties turn the size and date into display text
 * each time they are read. The constructor makes sure no string property starts as null.
 */
using System;

namespace Data
{
    public class Bho : BaseObject
    {
        string m_guid;
        public string Guid
        {
            get { return m_guid; }
            set { m_guid = value; }
        }

        string m_path;
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        string m_friendlyName;
        public string FriendlyName
        {
            get { return m_friendlyName; }
            set { m_friendlyName = value; }
        }

        bool m_isEnabled;
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }

        string m_description;
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        string m_company;
        public string Company
        {
            get { return m_company; }
            set { m_company = value; }
        }

        /// <summary>
        /// Unsigned, so a negative size cannot be stored; it is 0 on a new instance.
        /// </summary>
        ulong m_size;
        public ulong Size
        {
            get { return m_size; }
            set { m_size = value; }
        }

        /// <summary>
        /// Worked out from Size by SizeHelper.GetSize on every read, so it follows later changes to
        /// Size.
        /// </summary>
        public string FormattedSize
        {
            get
            {
                return Common.SizeHelper.GetSize(Size);
            }
        }

        string m_productName;
        public string ProductName
        {
            get { return m_productName; }
            set { m_productName = value; }
        }

        string m_productVersion;
        public string ProductVersion
        {
            get { return m_productVersion; }
            set { m_productVersion = value; }
        }

        DateTime m_dateModified;
        public DateTime DateModified
        {
            get { return m_dateModified; }
            set { m_dateModified = value; }
        }

        /// <summary>
        /// Uses the current culture's short date format; a new instance gives DateTime.MinValue
        /// here, since the constructor never sets DateModified.
        /// </summary>
        public string FormattedDateModified
        {
            get
            {
                return DateModified.ToShortDateString();
            }
        }


        /// <summary>
        /// Every string property starts empty instead of null and IsEnabled starts true; Size and
        /// DateModified keep their type defaults.
        /// </summary>
        public Bho()
        {
            Guid = "";
            Path =  "";
            FriendlyName = "";
            IsEnabled = true;
            Description = "";
            Company = "";
            ProductName = "";
            ProductVersion = "";
        }
    }
}
