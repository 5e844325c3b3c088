/*
 * Holds the curation part of a VOEvent document as seven ordered lists of child elements: contact
 * names, emails, phones, publishers, publisher IDs, dates and references. Both constructors call
 * Init, which gives every list a fresh empty instance. Clone builds a deep copy by cloning each
 * element in turn. The public properties hand out the live lists, so callers add or remove
 * children in place. The nested Contact type groups one name, email and phone, and both classes
 * report the VOEvent v1.1 namespace through Namespace and TargetNamespace.
 */
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;
namespace ALRINO.Scheduler.VOEvent
{
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Curation", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
    public class Curation : XmlCommonBase
    {
        /// <summary>
        /// Each list keeps its children in insertion order, and Clone copies them in that same
        /// order.
        /// </summary>
        protected List<ContactName> m_xctContactName;
        protected List<ContactEmail> m_xctContactEmail;
        protected List<ContactPhone> m_xctContactPhone;
        protected List<Publisher> m_xctPublisher;
        protected List<PublisherID> m_xctPublisherID;
        protected List<Date> m_xctDate;
        protected List<Reference> m_xctReference;
        /// <summary>
        /// Uses the default element name. The string overload lets the same content be stored under
        /// another element name, and Clone relies on it to carry the current name over to the copy.
        /// </summary>
        public Curation()
        {
            _elementName = "Curation";
            Init();
        }

        public Curation(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Runs from both constructors, so a newly built Curation never exposes a null list; each
        /// list starts with Count 0.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_xctContactName = new List<ContactName>();
            m_xctContactEmail = new List<ContactEmail>();
            m_xctContactPhone = new List<ContactPhone>();
            m_xctPublisher = new List<Publisher>();
            m_xctPublisherID = new List<PublisherID>();
            m_xctDate = new List<Date>();
            m_xctReference = new List<Reference>();
        }

        /// <summary>
        /// Deep copy: the copy gets its own lists, and each entry is cloned through its own Clone
        /// and cast back. Example: with two ContactName entries, the copy holds two new ContactName
        /// objects, and adding a third to the copy leaves the original at two. Every list must be
        /// non-null when this runs, since Count is read on each one.
        /// </summary>
        public override object Clone()
        {
            // The constructor already runs Init and creates empty lists; the lines below replace
            // them with fresh lists before filling them.
            Curation copyObj = new Curation(_elementName);

            copyObj.m_xctContactName = new List<ContactName>();
            for (int i = 0; i < m_xctContactName.Count; i++)
            {
                copyObj.m_xctContactName.Add((ContactName)m_xctContactName[i].Clone());
            }

            copyObj.m_xctContactEmail = new List<ContactEmail>();
            for (int i = 0; i < m_xctContactEmail.Count; i++)
            {
                copyObj.m_xctContactEmail.Add((ContactEmail)m_xctContactEmail[i].Clone());
            }

            copyObj.m_xctContactPhone = new List<ContactPhone>();
            for (int i = 0; i < m_xctContactPhone.Count; i++)
            {
                copyObj.m_xctContactPhone.Add((ContactPhone)m_xctContactPhone[i].Clone());
            }

            copyObj.m_xctPublisher = new List<Publisher>();
            for (int i = 0; i < m_xctPublisher.Count; i++)
            {
                copyObj.m_xctPublisher.Add((Publisher)m_xctPublisher[i].Clone());
            }

            copyObj.m_xctPublisherID = new List<PublisherID>();
            for (int i = 0; i < m_xctPublisherID.Count; i++)
            {
                copyObj.m_xctPublisherID.Add((PublisherID)m_xctPublisherID[i].Clone());
            }

            copyObj.m_xctDate = new List<Date>();
            for (int i = 0; i < m_xctDate.Count; i++)
            {
                copyObj.m_xctDate.Add((Date)m_xctDate[i].Clone());
            }

            copyObj.m_xctReference = new List<Reference>();
            for (int i = 0; i < m_xctReference.Count; i++)
            {
                copyObj.m_xctReference.Add((Reference)m_xctReference[i].Clone());
            }

            return copyObj;
        }
        /// <summary>
        /// Contact holds exactly one name, one email and one phone at a time, each created
        /// empty by Init. This differs from the repeated lists on Curation.
        /// </summary>
        [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "MemberAccess", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
        public class Contact : XmlCommonBase
        {
            protected ContactName m_xctContactName;
            protected ContactEmail m_xctContactEmail;
            protected ContactPhone m_xctContactPhone;
            /// <summary>
            /// The default element name differs from the type name. The string overload overrides
            /// it, and Clone passes the current name on.
            /// </summary>
            public Contact()
            {
                _elementName = "GenMultiple0";
                Init();
            }

            public Contact(string elementName)
            {
                _elementName = elementName;
                Init();
            }

            protected override void Init()
            {
                Registration.iRegistrationIndicator = 0;
                m_xctContactName = new ContactName();
                m_xctContactEmail = new ContactEmail();
                m_xctContactPhone = new ContactPhone();
            }

            /// <summary>
            /// All three children must be non-null here, since Clone is called on each of them; the
            /// copy then shares no child object with the source.
            /// </summary>
            public override object Clone()
            {
                Contact copyObj = new Contact(_elementName);

                copyObj.m_xctContactName = (ContactName)m_xctContactName.Clone();
                copyObj.m_xctContactEmail = (ContactEmail)m_xctContactEmail.Clone();
                copyObj.m_xctContactPhone = (ContactPhone)m_xctContactPhone.Clone();
                return copyObj;
            }
            /// <summary>
            /// These setters store the given object as is, with no copy and no null check.
            /// </summary>
            public ContactName ContactName
            {
                get { return m_xctContactName; }
                set { m_xctContactName = value; }
            }

            public ContactEmail ContactEmail
            {
                get { return m_xctContactEmail; }
                set { m_xctContactEmail = value; }
            }

            public ContactPhone ContactPhone
            {
                get { return m_xctContactPhone; }
                set { m_xctContactPhone = value; }
            }

            public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }

            public override XmlObjectBase GetBase() { return this; }

            protected override string TargetNamespace
            {
                get
                {
                    return "http://www.ivoa.net/xml/VOEvent/v1.1";
                }
            }

        }

        /// <summary>
        /// Getters return the live list, not a copy, so changes made through it change this
        /// Curation. Setters replace the list reference outright and store whatever is passed.
        /// </summary>
        public List<ContactName> ContactName
        {
            get { return m_xctContactName; }
            set { m_xctContactName = value; }
        }

        public List<ContactEmail> ContactEmail
        {
            get { return m_xctContactEmail; }
            set { m_xctContactEmail = value; }
        }

        public List<ContactPhone> ContactPhone
        {
            get { return m_xctContactPhone; }
            set { m_xctContactPhone = value; }
        }

        public List<Publisher> Publisher
        {
            get { return m_xctPublisher; }
            set { m_xctPublisher = value; }
        }

        public List<PublisherID> PublisherID
        {
            get { return m_xctPublisherID; }
            set { m_xctPublisherID = value; }
        }

        public List<Date> Date
        {
            get { return m_xctDate; }
            set { m_xctDate = value; }
        }

        public List<Reference> Reference
        {
            get { return m_xctReference; }
            set { m_xctReference = value; }
        }


        public override string Namespace { get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; } }

        /// <summary>
        /// Returns this object itself.
        /// </summary>
        public override XmlObjectBase GetBase() { return this; }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }

    }

}
