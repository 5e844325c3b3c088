namespace ALRINO.Scheduler.VOEvent
{
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.W3C.Schema.xlink;
using ALRINO.Scheduler.VOEventParser;


    #region IVOA_3DPosition.xsd 3.1 Position3D
    /// <summary>
    /// Represents a {http://www.ivoa.net/xml/VOEvent/v1.1}Position3D XML element.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The name of the XML element this class represents can be set using the contructor Position3D(elementName). 
    /// </para>
    /// </remarks>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Position3D", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
    public class Position3D : XmlCommonBase
    {

        #region instance data private members
        // attributes
        protected bool m_IsValidId;
        /// <summary>
        /// Each string field is paired with an IsValid flag that records whether the optional
        /// attribute or element is present. The string alone cannot say this, because absent values
        /// hold an empty string.
        /// </summary>
        protected string m_Id;
        protected bool m_IsValidIdref;
        protected string m_Idref;
        protected bool m_IsValidUcd;
        protected string m_Ucd;
        protected ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type m_Type;
        protected bool m_IsValidType;
        protected bool m_IsValidHref;
        protected string m_Href;
        protected bool m_IsValidID_type;
        protected string m_ID_type;
        protected bool m_IsValidIDREF_type;
        protected string m_IDREF_type;
        protected bool m_IsValidCoord_system_id;
        protected string m_Coord_system_id;
        protected bool m_IsValidFrame_id;
        protected string m_Frame_id;
        protected Enumerations.PosUnitTypes m_Unit;
        protected bool m_IsValidUnit;
        protected bool m_IsValidName1;
        protected string m_Name1;
        protected bool m_IsValidName2;
        protected string m_Name2;
        protected bool m_IsValidName3;
        protected string m_Name3;
        /// <summary>
        /// Value3 is the required coordinate triple, and Error3Radius is an optional radius that is
        /// null when absent.
        /// </summary>
        protected Value3 m_Value3;
        protected Double1 m_Error3Radius;


        #endregion


        #region constructors

        /// <summary>Initializes a new instance of the <see cref="Position3D"/> class.
        /// </summary>
		public Position3D()
        {
            _elementName = "Position3D";
            Init();
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="Position3D"/> class.</para>
        /// <para>A value must be assigned to all required elements before serialization, validation or read-only access.</para>
        /// </summary>
        /// <param name="elementName">Initializes the name of the XML element this object represents.</param>
		public Position3D(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #endregion


        #region methods

        /// <summary>
        /// <para>Initialize to default values.</para>
        /// </summary>
        protected override void Init()
        {
            // This writes a static indicator in Registration on every construction, not just once
            // per type.
            Registration.iRegistrationIndicator = 0;

            m_Id = "";
            m_IsValidId = false;
            m_Idref = "";
            m_IsValidIdref = false;
            m_Ucd = "";
            m_IsValidUcd = false;
            m_Type = ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;
            // Type is the only attribute marked valid from the start, so a fresh object already
            // reports the Simple link type. Every other optional attribute starts invalid and
            // throws on read until it is set.
            m_IsValidType = true;
            m_Href = "";
            m_IsValidHref = false;
            m_ID_type = "";
            m_IsValidID_type = false;
            m_IDREF_type = "";
            m_IsValidIDREF_type = false;
            m_Coord_system_id = "";
            m_IsValidCoord_system_id = false;
            m_Frame_id = "";
            m_IsValidFrame_id = false;
            // Deg is only a placeholder while the flag is false. The Unit getter throws until a
            // unit is assigned or IsValidUnit is set to true.
            m_Unit = Enumerations.PosUnitTypes.Deg;
            m_IsValidUnit = false;
            m_Name1 = "";
            m_IsValidName1 = false;
            m_Name2 = "";
            m_IsValidName2 = false;
            m_Name3 = "";
            m_IsValidName3 = false;
            // Value3 is a required element, so it is created up front and is never null after
            // construction. Error3Radius is optional and starts null, which means the element is
            // absent.
            m_Value3 = new Value3("Value3");
            m_Error3Radius = null;
        }
        public override object Clone()
        {
            // The clone is built through the element-name constructor, so it keeps this instance's
            // element name. Init runs there first and allocates a new Value3, which the branch
            // below then replaces.
            Position3D copyObj=new Position3D(_elementName);
            copyObj.m_Id=m_Id;
            copyObj.m_IsValidId=m_IsValidId;
            copyObj.m_Idref=m_Idref;
            copyObj.m_IsValidIdref=m_IsValidIdref;
            copyObj.m_Ucd=m_Ucd;
            copyObj.m_IsValidUcd=m_IsValidUcd;
            copyObj.m_Type=m_Type;
            copyObj.m_IsValidType=m_IsValidType;
            copyObj.m_Href=m_Href;
            copyObj.m_IsValidHref=m_IsValidHref;
            copyObj.m_ID_type=m_ID_type;
            copyObj.m_IsValidID_type=m_IsValidID_type;
            copyObj.m_IDREF_type=m_IDREF_type;
            copyObj.m_IsValidIDREF_type=m_IsValidIDREF_type;
            copyObj.m_Coord_system_id=m_Coord_system_id;
            copyObj.m_IsValidCoord_system_id=m_IsValidCoord_system_id;
            copyObj.m_Frame_id=m_Frame_id;
            copyObj.m_IsValidFrame_id=m_IsValidFrame_id;
            copyObj.m_Unit=m_Unit;
            copyObj.m_IsValidUnit=m_IsValidUnit;
            copyObj.m_Name1=m_Name1;
            copyObj.m_IsValidName1=m_IsValidName1;
            copyObj.m_Name2=m_Name2;
            copyObj.m_IsValidName2=m_IsValidName2;
            copyObj.m_Name3=m_Name3;
            copyObj.m_IsValidName3=m_IsValidName3;
            // Child elements are cloned, not shared, so editing the copy's Value3 or Error3Radius
            // never changes this object. The strings and enum values are immutable, so plain
            // assignment is enough for them.
            if(m_Value3 != null)
            {
                copyObj.m_Value3=(Value3)m_Value3.Clone();
            }
            else
            {
                // Value3 can be null here only if it was nulled outside the property setter, which
                // rejects null.
                copyObj.m_Value3=null;
            }
            if(m_Error3Radius != null)
            {
                copyObj.m_Error3Radius=(Double1)m_Error3Radius.Clone();
            }
            else
            {
                copyObj.m_Error3Radius=null;
            }
            return copyObj;
        }
        #endregion


        #region properties

		#region property TargetNamespace 

        /// <summary>
        /// This namespace must match the one in the class's XmlObjectInfo attribute and the
        /// Namespace property below.
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
        }
         #endregion



		#region property Id 
        /// <summary>Gets or sets the value based on the XML schema {}id datatype. </summary>
        [AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Id
        {
            // Each optional attribute getter throws LtInvalidStateException while its flag is
            // false, instead of returning the stored default. Check the IsValid property before
            // reading.
            get {
                if(m_IsValidId==false)
                {
                    throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
                }			
                return m_Id; 
            }
            set { 
                // The id, idref, href and frame_id attributes are whitespace-collapsed when set.
                // Ucd, ID_type, IDREF_type, coord_system_id and Name1 to Name3 go through Preserve
                // instead. A collapsed value read back can differ from the string that was
                // assigned.
                value = WhitespaceUtils.Collapse(value);
                // Any assignment, even an empty string, marks the attribute as present.
                m_IsValidId = true;			
                m_Id = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Id property is valid.</summary>
        public bool IsValidId
        {
            get { return m_IsValidId;}
            // The setter acts only when the flag actually changes, so repeating the same value
            // keeps the stored id.
            set { if(value != m_IsValidId)
                  {
                    // Assigning through the Id setter first sets the flag to true and stores an
                    // empty string. The line after then writes the requested flag, so turning the
                    // flag off also clears the old value. Setting it to true leaves an empty id in
                    // place.
                    Id = "";		// This will clear m_IsValidId if necessary
                    m_IsValidId = value;
                  }
            }
        }
        #endregion



		#region property Idref 
        /// <summary>Gets or sets the value based on the XML schema {}IDREF datatype. </summary>
        [AttributeInfoPrimitive("idref", "", "IsValidIdref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Idref
        {
            get {
                if(m_IsValidIdref==false)
                {
                    throw new LtInvalidStateException("The Property idref is not valid. Set idrefValid = true");
                }			
                return m_Idref; 
            }
            set { 
                value = WhitespaceUtils.Collapse(value);
                m_IsValidIdref = true;			
                m_Idref = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Idref property is valid.</summary>
        public bool IsValidIdref
        {
            get { return m_IsValidIdref;}
            set { if(value != m_IsValidIdref)
                  {
                    Idref = "";		// This will clear m_IsValidIdref if necessary
                    m_IsValidIdref = value;
                  }
            }
        }
        #endregion



		#region property Ucd 
        /// <summary>Gets or sets the value based on the XML schema {}mets-UCD datatype. </summary>
        [AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Ucd
        {
            get {
                if(m_IsValidUcd==false)
                {
                    throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
                }			
                return m_Ucd; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUcd = true;			
                m_Ucd = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Ucd property is valid.</summary>
        public bool IsValidUcd
        {
            get { return m_IsValidUcd;}
            set { if(value != m_IsValidUcd)
                  {
                    Ucd = "";		// This will clear m_IsValidUcd if necessary
                    m_IsValidUcd = value;
                  }
            }
        }
        #endregion



		#region property Type 
        /// <summary>Gets or sets the value based on the XML schema {http://www.w3.org/1999/xlink}type type. </summary>
        [AttributeInfoEnum("type", "http://www.w3.org/1999/xlink", "IsValidType", typeof(ALRINO.Scheduler.W3C.Schema.xlink.Enumerations), "TypeFromString", "TypeToString", "simple")]
        public ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type Type
        {
            get {
                if(m_IsValidType==false)
                {
                    throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
                }			
                return m_Type; 
            }
            set { 
                m_Type = value;
                m_IsValidType = true;			
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Type property is valid.</summary>
        public bool IsValidType
        {
            get { return m_IsValidType;}
            set { if(value != m_IsValidType)
                  {
                    // This resets the stored type to Simple through the setter, then applies the
                    // requested flag. Clearing it therefore discards any other link type, and
                    // setting it to true yields Simple. That is the same state Init starts in.
                    Type=ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type.Simple;		// This will clear m_IsValidType if necessary
                    m_IsValidType = value;
                  }
            }
        }
        #endregion



		#region property Href 
        /// <summary>Gets or sets the value based on the XML schema {http://www.w3.org/1999/xlink}href datatype. </summary>
        [AttributeInfoPrimitive("href", "http://www.w3.org/1999/xlink", "IsValidHref", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Href
        {
            get {
                if(m_IsValidHref==false)
                {
                    throw new LtInvalidStateException("The Property href is not valid. Set hrefValid = true");
                }			
                return m_Href; 
            }
            set { 
                value = WhitespaceUtils.Collapse(value);
                m_IsValidHref = true;			
                m_Href = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Href property is valid.</summary>
        public bool IsValidHref
        {
            get { return m_IsValidHref;}
            set { if(value != m_IsValidHref)
                  {
                    Href = "";		// This will clear m_IsValidHref if necessary
                    m_IsValidHref = value;
                  }
            }
        }
        #endregion



		#region property ID_type 
        /// <summary>Gets or sets the value based on the XML schema {}metsID-type datatype. </summary>
        [AttributeInfoPrimitive("ID_type", "", "IsValidID_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string ID_type
        {
            get {
                if(m_IsValidID_type==false)
                {
                    throw new LtInvalidStateException("The Property ID_type is not valid. Set ID_typeValid = true");
                }			
                return m_ID_type; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidID_type = true;			
                m_ID_type = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the ID_type property is valid.</summary>
        public bool IsValidID_type
        {
            get { return m_IsValidID_type;}
            set { if(value != m_IsValidID_type)
                  {
                    ID_type = "";		// This will clear m_IsValidID_type if necessary
                    m_IsValidID_type = value;
                  }
            }
        }
        #endregion



		#region property IDREF_type 
        /// <summary>Gets or sets the value based on the XML schema {}metsIDREF-type datatype. </summary>
        [AttributeInfoPrimitive("IDREF_type", "", "IsValidIDREF_type", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string IDREF_type
        {
            get {
                if(m_IsValidIDREF_type==false)
                {
                    throw new LtInvalidStateException("The Property IDREF_type is not valid. Set IDREF_typeValid = true");
                }			
                return m_IDREF_type; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidIDREF_type = true;			
                m_IDREF_type = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the IDREF_type property is valid.</summary>
        public bool IsValidIDREF_type
        {
            get { return m_IsValidIDREF_type;}
            set { if(value != m_IsValidIDREF_type)
                  {
                    IDREF_type = "";		// This will clear m_IsValidIDREF_type if necessary
                    m_IsValidIDREF_type = value;
                  }
            }
        }
        #endregion



		#region property Coord_system_id 
        /// <summary>Gets or sets the value based on the XML schema {}mets-ID datatype. </summary>
        [AttributeInfoPrimitive("coord_system_id", "", "IsValidCoord_system_id", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
        public string Coord_system_id
        {
            get {
                if(m_IsValidCoord_system_id==false)
                {
                    throw new LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");
                }			
                return m_Coord_system_id; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidCoord_system_id = true;			
                m_Coord_system_id = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Coord_system_id property is valid.</summary>
        public bool IsValidCoord_system_id
        {
            get { return m_IsValidCoord_system_id;}
            set { if(value != m_IsValidCoord_system_id)
                  {
                    Coord_system_id = "";		// This will clear m_IsValidCoord_system_id if necessary
                    m_IsValidCoord_system_id = value;
                  }
            }
        }
        #endregion



		#region property Frame_id 
        /// <summary>Gets or sets the value based on the XML schema {}mets-ID datatype. </summary>
        [AttributeInfoPrimitive("frame_id", "", "IsValidFrame_id", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
        public string Frame_id
        {
            get {
                if(m_IsValidFrame_id==false)
                {
                    throw new LtInvalidStateException("The Property frame_id is not valid. Set frame_idValid = true");
                }			
                return m_Frame_id; 
            }
            set { 
                value = WhitespaceUtils.Collapse(value);
                m_IsValidFrame_id = true;			
                m_Frame_id = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Frame_id property is valid.</summary>
        public bool IsValidFrame_id
        {
            get { return m_IsValidFrame_id;}
            set { if(value != m_IsValidFrame_id)
                  {
                    Frame_id = "";		// This will clear m_IsValidFrame_id if necessary
                    m_IsValidFrame_id = value;
                  }
            }
        }
        #endregion



		#region property Unit 
        /// <summary>Gets or sets the value based on the XML defined type {}PosUnitTypes. </summary>
        [AttributeInfoEnum("unit", "", "IsValidUnit", typeof(Enumerations), "PosUnitTypesFromString", "PosUnitTypesToString", null)]
        public Enumerations.PosUnitTypes Unit
        {
            get {
                if(m_IsValidUnit==false)
                {
                    throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
                }			
                return m_Unit; 
            }
            set { 
                m_Unit = value;
                m_IsValidUnit = true;			
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Unit property is valid.</summary>
        public bool IsValidUnit
        {
            get { return m_IsValidUnit;}
            set { if(value != m_IsValidUnit)
                  {
                    // The unit falls back to Deg before the flag is written. Re-enabling the unit
                    // after clearing it always gives Deg, never the unit that was held before.
                    Unit=Enumerations.PosUnitTypes.Deg;		// This will clear m_IsValidUnit if necessary
                    m_IsValidUnit = value;
                  }
            }
        }
        #endregion



		#region property Name1 
        /// <summary>Gets or sets the value based on the XML schema {}token datatype. </summary>
        [ElementInfoSeqPrimOpt("Name1", "", "IsValidName1", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name1
        {
            get {
                if(m_IsValidName1==false)
                {
                    throw new LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");
                }			
                return m_Name1; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName1 = true;			
                m_Name1 = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Name1 property is valid.</summary>
        public bool IsValidName1
        {
            get { return m_IsValidName1;}
            set { if(value != m_IsValidName1)
                  {
                    Name1 = "";		// This will clear m_IsValidName1 if necessary
                    m_IsValidName1 = value;
                  }
            }
        }
        #endregion



		#region property Name2 
        /// <summary>Gets or sets the value based on the XML schema {}token datatype. </summary>
        [ElementInfoSeqPrimOpt("Name2", "", "IsValidName2", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name2
        {
            get {
                if(m_IsValidName2==false)
                {
                    throw new LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");
                }			
                return m_Name2; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName2 = true;			
                m_Name2 = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Name2 property is valid.</summary>
        public bool IsValidName2
        {
            get { return m_IsValidName2;}
            set { if(value != m_IsValidName2)
                  {
                    Name2 = "";		// This will clear m_IsValidName2 if necessary
                    m_IsValidName2 = value;
                  }
            }
        }
        #endregion



		#region property Name3 
        /// <summary>Gets or sets the value based on the XML schema {}token datatype. </summary>
        [ElementInfoSeqPrimOpt("Name3", "", "IsValidName3", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name3
        {
            get {
                if(m_IsValidName3==false)
                {
                    throw new LtInvalidStateException("The Property Name3 is not valid. Set Name3Valid = true");
                }			
                return m_Name3; 
            }
            set { 
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName3 = true;			
                m_Name3 = value; 
            }
        }

        /// <summary>Sets and gets a boolean value indicating if the Name3 property is valid.</summary>
        public bool IsValidName3
        {
            get { return m_IsValidName3;}
            set { if(value != m_IsValidName3)
                  {
                    Name3 = "";		// This will clear m_IsValidName3 if necessary
                    m_IsValidName3 = value;
                  }
            }
        }
        #endregion



		#region property Value3 
        /// <summary>Gets or sets the value of the {http://www.ivoa.net/xml/VOEvent/v1.1}Value3 element.</summary>
        /// <see cref="Value3"></see>
		[ElementInfoSeqClsMnd("Value3", "", XmlObjectBase.XmlElementType.Element, typeof(Value3), true)]
        public Value3 Value3
        {
            get {
                return m_Value3; 
            }
            set {
                // Value3 is mandatory, so a null assignment is rejected here. The null check that
                // follows therefore only guards the rename.
                Throw_IfPropertyIsNull(value, "Value3");
                if(value != null)
                {
                    // This renames the assigned object's element to Value3, so an object built
                    // under another element name serializes as Value3 here. The object is stored
                    // itself, not copied, so the caller still shares it.
                    SetElementName(value, "Value3");
                }
                m_Value3 = value; 
            }
        }
        #endregion



		#region property Error3Radius 
        /// <summary>Gets or sets the value of the {http://www.ivoa.net/xml/VOEvent/v1.1}Error3Radius element.</summary>
        /// <see cref="Double1"></see>
		[ElementInfoSeqClsOpt("Error3Radius", "", XmlObjectBase.XmlElementType.Element, typeof(Double1))]
        public Double1 Error3Radius
        {
            get {
                return m_Error3Radius; 
            }
            set {
                // Null is allowed and removes the optional Error3Radius element. A non-null value
                // is renamed and stored without a copy.
                if(value != null)
                {
                    SetElementName(value, "Error3Radius");
                }
                m_Error3Radius = value; 
            }
        }
        #endregion



        #region property TypeName_NamespaceURI

        ///<summary>
        ///Gets the namespace associated with the type
        ///</summary>
        ///<value>
        ///string
        ///</value>
        public override string Namespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v1.1";
            }
        }
        #endregion

        #region static property TypeName

        ///<summary>
        ///Gets the object used to serialize this element
        ///</summary>
        public override XmlObjectBase GetBase()
        {
            // The object serves as its own serialization base, with no wrapper.
            return this;
        }
        #endregion
        #endregion
   }

    #endregion


}
