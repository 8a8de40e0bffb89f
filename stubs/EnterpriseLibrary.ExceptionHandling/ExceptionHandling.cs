// Stands in for Enterprise Library Exception Handling (and ExceptionHandling.Logging): the exceptionHandling section's
// policies, and ExceptionPolicy, which logs an exception through a policy's logging handlers.
using System;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    public class ExceptionHandlerData : NamedConfigurationElement
    {
        public ExceptionHandlerData() { }
        internal ExceptionHandlerData(XElement e) { Element = e; }

        internal static ExceptionHandlerData From(XElement e)
        {
            return ((string)e.Attribute("type") ?? string.Empty).Contains("LoggingExceptionHandler") ? new LoggingExceptionHandlerData(e) : new CustomHandlerData(e);
        }
    }

    public class CustomHandlerData : ExceptionHandlerData
    {
        public CustomHandlerData() { }
        internal CustomHandlerData(XElement e) : base(e) { }
    }

    public class ExceptionTypeData : NamedConfigurationElement
    {
        internal ExceptionTypeData(XElement e) { Element = e; }
        public string PostHandlingAction { get { return Get("postHandlingAction"); } set { Set("postHandlingAction", value); } }
        public NameTypeConfigurationElementCollection<ExceptionHandlerData, CustomHandlerData> ExceptionHandlers
        {
            get
            {
                var child = Element.Element("exceptionHandlers");
                if (child == null) { child = new XElement("exceptionHandlers"); Element.Add(child); }
                return new NameTypeConfigurationElementCollection<ExceptionHandlerData, CustomHandlerData>(child, ExceptionHandlerData.From);
            }
        }
    }

    public class ExceptionPolicyData : NamedConfigurationElement
    {
        internal ExceptionPolicyData(XElement e) { Element = e; }
        public NamedElementCollection<ExceptionTypeData> ExceptionTypes => Children("exceptionTypes", e => new ExceptionTypeData(e));
    }

    public class ExceptionHandlingSettings : XmlConfigurationSection
    {
        public const string SectionName = "exceptionHandling";
        protected override string SectionElementName => SectionName;

        public NamedElementCollection<ExceptionPolicyData> ExceptionPolicies
        {
            get
            {
                var child = Xml.Element("exceptionPolicies");
                if (child == null) { child = new XElement("exceptionPolicies"); Xml.Add(child); }
                return new NamedElementCollection<ExceptionPolicyData>(child, e => new ExceptionPolicyData(e));
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.Configuration
{
    public class LoggingExceptionHandlerData : ExceptionHandlerData
    {
        internal LoggingExceptionHandlerData(XElement e) : base(e) { }
        public string LogCategory { get { return Get("logCategory"); } set { Set("logCategory", value); } }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        // Runs the policy's handlers for the exception's type: logging handlers write it to their category.
        // Returns whether the caller should rethrow.
        public static bool HandleException(Exception exception, string policyName)
        {
            var settings = ConfigurationSourceSection.OpenSelectedConfiguration().GetSection(ExceptionHandlingSettings.SectionName) as ExceptionHandlingSettings;
            var policy = settings?.ExceptionPolicies.Get(policyName);
            // An unknown policy name makes this stub return true, where Enterprise Library throws
            // an ExceptionHandlingException.
            if (policy == null)
                return true;
            // Takes the first listed type the exception is an instance of, or else the first type
            // listed; Enterprise Library takes the entry nearest the exception's own type and,
            // when none matches, returns true without running any handler.
            var typeData = policy.ExceptionTypes.FirstOrDefault(t => Type.GetType((string)t.Element.Attribute("type") ?? string.Empty)?.IsInstanceOfType(exception) == true)
                ?? policy.ExceptionTypes.FirstOrDefault();
            if (typeData == null)
                return true;
            // Only logging handlers run here: wrap, replace and custom handlers are skipped, and a
            // ThrowNewException action gives true instead of throwing.
            foreach (var handler in typeData.ExceptionHandlers.OfType<LoggingExceptionHandlerData>())
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(exception, handler.LogCategory);
            return !string.Equals(typeData.PostHandlingAction, "None", StringComparison.OrdinalIgnoreCase);
        }
    }
}
