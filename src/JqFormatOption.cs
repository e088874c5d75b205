/*
 * Models a column's formatoptions as an abstract base that holds every possible format setting.
 * Its protected setters mean only derived constructors assign them. Each derived class takes the
 * arguments for one formatter and sets just that subset, leaving the rest null. Because
 * JqColumn.ToJson skips nulls, the JSON for a date option contains only srcformat and newformat,
 * plus parseRe when it is given.
 */
namespace Evrerel.JqGrid
{
    /// <summary>
    /// The getters are public so the serializer writes them; the protected setters leave assignment
    /// to derived classes only.
    /// </summary>
    public abstract class JqFormatOption
    {
        public virtual string thousandsSeparator { get; protected set; }
        public virtual string defaulValue { get; protected set; }
        public virtual string decimalSeparator { get; protected set; }
        public virtual int? decimalPlaces { get; protected set; }
        public virtual string prefix { get; protected set; }
        public virtual string suffix { get; protected set; }
        public virtual string srcformat { get; protected set; }
        public virtual string newformat { get; protected set; }
        public virtual string parseRe { get; protected set; }
        public virtual string target { get; protected set; }
        public virtual string baseLinkUrl { get; protected set; }
        public virtual string showAction { get; protected set; }
        public virtual string addParam { get; protected set; }
        public virtual string idName { get; protected set; }
        public virtual bool? disabled { get; protected set; }
    }

    public class JqIntergerFormatOption : JqFormatOption
    {
        /// <summary>
        /// Sets two properties; for example new JqIntergerFormatOption(",", "0") serializes to just
        /// thousandsSeparator and defaulValue.
        /// </summary>
        public JqIntergerFormatOption(string thousandsSeparator, string defaulValue)
        {
            this.thousandsSeparator = thousandsSeparator;
            this.defaulValue = defaulValue;
        }
    }

    public class JqNumberFormatOption : JqFormatOption
    {
        public JqNumberFormatOption(string decimalSeparator, string thousandsSeparator, int? decimalPlaces, string defaulValue)
        {
            this.decimalSeparator = decimalSeparator;
            this.thousandsSeparator = thousandsSeparator;
            this.decimalPlaces = decimalPlaces;
            this.defaulValue = defaulValue;
        }
    }

    public class JqCurrencyFormatOption : JqFormatOption
    {
        /// <summary>
        /// Same four settings as JqNumberFormatOption plus prefix and suffix.
        /// </summary>
        public JqCurrencyFormatOption(string decimalSeparator, string thousandsSeparator, int? decimalPlaces, string defaulValue, string prefix, string suffix)
        {
            this.decimalSeparator = decimalSeparator;
            this.thousandsSeparator = thousandsSeparator;
            this.decimalPlaces = decimalPlaces;
            this.defaulValue = defaulValue;
            this.prefix = prefix;
            this.suffix = suffix;
        }
    }

    public class JqDateFormatOption : JqFormatOption
    {
        /// <summary>
        /// JqColumn's Date and Time presets build this with parseRe null, so only the two format
        /// strings are written.
        /// </summary>
        public JqDateFormatOption(string srcformat, string newformat, string parseRe)
        {
            this.srcformat = srcformat;
            this.newformat = newformat;
            this.parseRe = parseRe;
        }
    }

    public class JqLinkFormatOption : JqFormatOption
    {
        public JqLinkFormatOption(string target)
        {
            this.target = target;
        }
    }

    public class JqShowlinkFormatOption : JqFormatOption
    {
        /// <summary>
        /// Sets five link settings; any argument passed as null is left out of the JSON.
        /// </summary>
        public JqShowlinkFormatOption(string baseLinkUrl, string showAction, string addParam, string target, string idName)
        {
            this.baseLinkUrl = baseLinkUrl;
            this.showAction = showAction;
            this.addParam = addParam;
            this.target = target;
            this.idName = idName;
        }
    }

    public class JqCheckboxFormatOption : JqFormatOption
    {
        public JqCheckboxFormatOption(bool? disabled)
        {
            this.disabled = disabled;
        }
    }
}
