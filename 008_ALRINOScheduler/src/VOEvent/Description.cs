using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;
namespace ALRINO.Scheduler.VOEvent
{
    /// <summary>
    /// This element carries text content only. Text starts as "" and has no validity flag, so
    /// reading it never throws.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.String, "Description", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
    public class Description : XmlCommonBase
    {
        protected string m_xctelementText;
        public Description()
        {
            _elementName = "Description";
            Init();
        }

        public Description(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_xctelementText = "";
        }

        public override object Clone()
        {
            Description copyObj = new Description(_elementName);

            // .NET strings are immutable, so sharing the reference still gives an independent
            // copy.
            copyObj.m_xctelementText = m_xctelementText;

            return copyObj;
        }

        /// <summary>
        /// Text is stored exactly as given, with no whitespace processing, unlike the collapsed
        /// attributes on Group.
        /// </summary>
        public string Text
        {
            get { return m_xctelementText; }
            set { m_xctelementText = value; }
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

}
