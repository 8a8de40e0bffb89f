// Stands in for DevExpress (DevExpress.Xpo): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.Xpo
{
    public class XPInstantFeedbackSource : Component
    {
        public XPInstantFeedbackSource() { }
        public XPInstantFeedbackSource(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; set; }
    }

    // A unit of object identity: the persistent objects created in it, found again by key.
    public class Session : Component
    {
        private static Session s_default;
        private readonly List<object> _objects = new List<object>();

        public static Session DefaultSession
        {
            get { return s_default ?? (s_default = new Session()); }
        }

        internal void Register(object obj)
        {
            _objects.Add(obj);
        }

        // The object of type T whose [Key] member equals key, or null.
        public T GetObjectByKey<T>(object key) where T : class
        {
            var keyMember = typeof(T).GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
            if (keyMember == null)
                return null;
            return _objects.OfType<T>().FirstOrDefault(o => Equals(keyMember.GetValue(o), key));
        }
    }

    public abstract class XPBaseObject
    {
        private readonly Dictionary<string, object> _collections = new Dictionary<string, object>();

        protected XPBaseObject(Session session)
        {
            Session = session ?? Session.DefaultSession;
            Session.Register(this);
        }

        public Session Session { get; private set; }

        // The object's collection for an association property, created on first use.
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            object collection;
            if (!_collections.TryGetValue(propertyName, out collection))
            {
                collection = new XPCollection<T>(Session);
                _collections[propertyName] = collection;
            }
            return (XPCollection<T>)collection;
        }
    }

    public class XPLiteObject : XPBaseObject
    {
        public XPLiteObject() : base(Session.DefaultSession) { }
        public XPLiteObject(Session session) : base(session) { }
    }

    public class XPCollection<T> : Collection<T>
    {
        public XPCollection(Session session) { Session = session; }
        public Session Session { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KeyAttribute : Attribute
    {
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAliasAttribute : Attribute
    {
        public PersistentAliasAttribute(string aliasExpression) { AliasExpression = aliasExpression; }
        public string AliasExpression { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        public AssociationAttribute(string name, Type elementType) { Name = name; ElementType = elementType; }
        public string Name { get; private set; }
        public Type ElementType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AggregatedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MemberDesignTimeVisibilityAttribute : Attribute
    {
        public MemberDesignTimeVisibilityAttribute(bool isVisible) { IsVisible = isVisible; }
        public bool IsVisible { get; private set; }
    }
}

namespace DevExpress.Xpo.DB
{
}

namespace DevExpress.Xpo.DB { public interface IDataStore { } }
