/*
 * Models a VOEvent Group: a node holding ordered lists of properties, analyses, parameters,
 * descriptions, references and nested groups, plus four optional string attributes. Because a
 * Group can contain Groups, the data forms a tree, and Clone walks it recursively to produce a
 * full deep copy. Each attribute pairs a stored string with a validity flag. Setting the value
 * collapses its whitespace and marks it valid, reading it while invalid throws
 * LtInvalidStateException, and the IsValid properties switch the flag while clearing the value.
 * Init leaves every list empty and every attribute empty and invalid.
 */
using System;
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;
namespace ALRINO.Scheduler.VOEvent
{
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Group", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
    public class Group : XmlCommonBase
    {
        protected List<Property> m_xctProperty;
        protected List<Analysis> m_xctAnalysis;
        protected List<Param> m_xctParam;
        protected List<Description> m_xctDescription;
        protected List<Group> m_xctGroup;
        protected List<Reference> m_xctReference;
        /// <summary>
        /// Each m_IsValid flag records whether the matching attribute is present. Through the
        /// public properties, the paired string is left empty whenever the flag ends up false.
        /// </summary>
        protected bool m_IsValidid;
        protected string m_id;
        protected bool m_IsValidname;
        protected string m_name;
        protected bool m_IsValidutype;
        protected string m_utype;
        protected bool m_IsValidtype;
        protected string m_type;
        public Group()
        {
            _elementName = "Group";
            Init();
        }

        public Group(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Every attribute starts invalid, so reading id, name, utype or type on a new Group throws
        /// until a value is assigned.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_xctProperty = new List<Property>();
            m_xctAnalysis = new List<Analysis>();
            m_xctParam = new List<Param>();
            m_xctDescription = new List<Description>();
            m_xctGroup = new List<Group>();
            m_xctReference = new List<Reference>();
            m_id = "";
            m_IsValidid = false;
            m_name = "";
            m_IsValidname = false;
            m_utype = "";
            m_IsValidutype = false;
            m_type = "";
            m_IsValidtype = false;
        }

        /// <summary>
        /// Lists are rebuilt with each entry cloned. Nested groups clone their own children in
        /// turn, so the recursion goes as deep as the group nesting. Strings and flags are copied
        /// by value, and since strings cannot change in place the copy is independent.
        /// </summary>
        public override object Clone()
        {
            Group copyObj = new Group(_elementName);

            copyObj.m_xctProperty = new List<Property>();
            for (int i = 0; i < m_xctProperty.Count; i++)
            {
                copyObj.m_xctProperty.Add((Property)m_xctProperty[i].Clone());
            }

            copyObj.m_xctAnalysis = new List<Analysis>();
            for (int i = 0; i < m_xctAnalysis.Count; i++)
            {
                copyObj.m_xctAnalysis.Add((Analysis)m_xctAnalysis[i].Clone());
            }

            copyObj.m_xctParam = new List<Param>();
            for (int i = 0; i < m_xctParam.Count; i++)
            {
                copyObj.m_xctParam.Add((Param)m_xctParam[i].Clone());
            }

            copyObj.m_xctDescription = new List<Description>();
            for (int i = 0; i < m_xctDescription.Count; i++)
            {
                copyObj.m_xctDescription.Add((Description)m_xctDescription[i].Clone());
            }

            copyObj.m_xctGroup = new List<Group>();
            for (int i = 0; i < m_xctGroup.Count; i++)
            {
                copyObj.m_xctGroup.Add((Group)m_xctGroup[i].Clone());
            }

            copyObj.m_xctReference = new List<Reference>();
            for (int i = 0; i < m_xctReference.Count; i++)
            {
                copyObj.m_xctReference.Add((Reference)m_xctReference[i].Clone());
            }
            copyObj.m_id = m_id;
            copyObj.m_IsValidid = m_IsValidid;
            copyObj.m_name = m_name;
            copyObj.m_IsValidname = m_IsValidname;
            copyObj.m_utype = m_utype;
            copyObj.m_IsValidutype = m_IsValidutype;
            copyObj.m_type = m_type;
            copyObj.m_IsValidtype = m_IsValidtype;
            return copyObj;
        }

        public List<Property> Property
        {
            get { return m_xctProperty; }
            set { m_xctProperty = value; }
        }

        public List<Analysis> Analysis
        {
            get { return m_xctAnalysis; }
            set { m_xctAnalysis = value; }
        }

        /// <summary>
        /// The attribute maps this list to repeated Param child elements; Description, Group_ and
        /// Reference below follow the same pattern.
        /// </summary>
        [ElementInfoSeqClsCol("Param", "", XmlObjectBase.XmlElementType.Element)]
        public List<Param> Param
        {
            get { return m_xctParam; }
            set { m_xctParam = value; }
        }

        [ElementInfoSeqClsCol("Description", "", XmlObjectBase.XmlElementType.Element)]
        public List<Description> Description
        {
            get { return m_xctDescription; }
            set { m_xctDescription = value; }
        }

        /// <summary>
        /// Named Group_ because C# does not allow a member to share the name of its enclosing type;
        /// the element it maps to is still Group.
        /// </summary>
        [ElementInfoSeqClsCol("Group", "", XmlObjectBase.XmlElementType.Element)]
        public List<Group> Group_
        {
            get { return m_xctGroup; }
            set { m_xctGroup = value; }
        }

        [ElementInfoSeqClsCol("Reference", "", XmlObjectBase.XmlElementType.Element)]
        public List<Reference> Reference
        {
            get { return m_xctReference; }
            set { m_xctReference = value; }
        }

        /// <summary>
        /// The third argument is the name of the IsValidid property below, written as a string, so
        /// renaming that property means changing this text as well.
        /// </summary>
        [AttributeInfoPrimitive("id", "", "IsValidid", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string id
        {
            get
            {
                // Reading an absent attribute throws rather than returning the empty default, so
                // callers should check IsValidid first.
                if (m_IsValidid == false) { throw new LtInvalidStateException("The Property " + "id" + " is not valid. Set " + "id" + "Valid = true"); }
                return m_id;
            }
            set
            {
                // Whitespace is collapsed before storing, and assigning any value, even an empty
                // string, marks the attribute present.
                value = WhitespaceUtils.Collapse(value);
                m_IsValidid = true;
                m_id = value;
            }
        }

        public bool IsValidid
        {
            get { return m_IsValidid; }
            set
            {
                // Only an actual change of the flag has an effect. Trace: with id "a1" valid,
                // setting IsValidid to false first assigns "" through the id setter, which sets
                // the flag true for a moment, and then stores false. The value is cleared and the
                // getter now throws. Setting the flag to true on an absent id leaves it present
                // with "". Assigning the current value leaves the stored string alone.
                if (value != m_IsValidid)
                {
                    id = "";
                    m_IsValidid = value;
                }
            }
        }

        [AttributeInfoPrimitive("name", "", "IsValidname", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string name
        {
            get
            {
                if (m_IsValidname == false) { throw new LtInvalidStateException("The Property " + "name" + " is not valid. Set " + "name" + "Valid = true"); }
                return m_name;
            }
            set
            {
                // Same collapse-then-mark-valid order as id.
                value = WhitespaceUtils.Collapse(value);
                m_IsValidname = true;
                m_name = value;
            }
        }

        public bool IsValidname
        {
            get { return m_IsValidname; }
            set
            {
                // Same pattern as IsValidid: a change clears name to "" through its setter and
                // then stores the new flag.
                if (value != m_IsValidname)
                {
                    name = "";
                    m_IsValidname = value;
                }
            }
        }

        [AttributeInfoPrimitive("utype", "", "IsValidutype", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string utype
        {
            get
            {
                if (m_IsValidutype == false) { throw new LtInvalidStateException("The Property " + "utype" + " is not valid. Set " + "utype" + "Valid = true"); }
                return m_utype;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidutype = true;
                m_utype = value;
            }
        }

        public bool IsValidutype
        {
            get { return m_IsValidutype; }
            set
            {
                // As with IsValidid, a change wipes utype to "" before the new flag is stored.
                if (value != m_IsValidutype)
                {
                    utype = "";
                    m_IsValidutype = value;
                }
            }
        }

        /// <summary>
        /// Type here is a plain string, collapsed like the others, with no set of allowed values
        /// checked.
        /// </summary>
        [AttributeInfoPrimitive("type", "", "IsValidtype", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string type
        {
            get
            {
                if (m_IsValidtype == false) { throw new LtInvalidStateException("The Property " + "type" + " is not valid. Set " + "type" + "Valid = true"); }
                return m_type;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidtype = true;
                m_type = value;
            }
        }

        public bool IsValidtype
        {
            get { return m_IsValidtype; }
            set
            {
                // A change resets type to "" and then stores the new flag; assigning the current
                // value does nothing.
                if (value != m_IsValidtype)
                {
                    type = "";
                    m_IsValidtype = value;
                }
            }
        }

        /// <summary>
        /// Namespace and TargetNamespace below both give the VOEvent v1.1 namespace.
        /// </summary>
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
