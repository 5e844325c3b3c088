/*
 * Models the Who block of a VOEvent 1.1 message, together with the Author, EventIVORN and
 * Reference elements nested inside it, as objects whose attributes tell the XML runtime which
 * element or attribute each property maps to. Each primitive value whose metadata names an IsValid
 * property is paired with a flag. Its getter throws until a value is assigned or the flag is set
 * true, and assigning a value raises the flag. Optional child objects are simply null when absent.
 * Each constructor sets the element name and calls Init to reset all content, and Clone builds an
 * independent copy under the same element name.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Who", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Who : XmlCommonBase
	{
		/// <summary>
		/// Child objects are held by reference, and null means that child is not present.
		/// </summary>
		protected EventIVORN m_AuthorIVORN;
		/// <summary>
		/// m_Date always holds an instance, so this flag alone records whether a date is present.
		/// </summary>
		protected bool m_IsValidDate;
		protected XmlDateTime m_Date;
		protected Description m_Description;
		protected Reference m_Reference;
		protected Author m_Author;

		public Who() : base()
		{
			_elementName = "Who";
			Init();
		}

		/// <summary>
		/// Lets the same class stand for an element under a different tag. Init then resets all
		/// content, so a new object starts with no optional value present.
		/// </summary>
		public Who(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Resets content to the empty state: each child is null, and the date holder exists but is
		/// flagged invalid.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_AuthorIVORN = null;
			// The holder is created once with the DateTime kind. The Date setter later copies into
			// it and reuses its Type, so this line fixes the kind of value the property stores.
			m_Date = new XmlDateTime(XmlDateTime.DateType.DateTime);
			m_IsValidDate = false;
			m_Description = null;
			m_Reference = null;
			m_Author = null;
		}

		public override object Clone()
		{
			// Builds the copy through the element-name constructor and then overwrites each field.
			// Children are cloned rather than shared, so editing the copy's Author or Reference
			// leaves this object unchanged, and a null child stays null.
			Who retVal = new Who(_elementName);
			retVal.m_AuthorIVORN = null;
			if (m_AuthorIVORN != null)
			{
				retVal.m_AuthorIVORN = (EventIVORN)m_AuthorIVORN.Clone();
			}
			// The Date setter writes into this holder in place, so sharing one holder would tie
			// the two objects' dates together.
			retVal.m_Date = (XmlDateTime)m_Date.Clone();
			retVal.m_IsValidDate = m_IsValidDate;
			retVal.m_Description = null;
			if (m_Description != null)
			{
				retVal.m_Description = (Description)m_Description.Clone();
			}
			retVal.m_Reference = null;
			if (m_Reference != null)
			{
				retVal.m_Reference = (Reference)m_Reference.Clone();
			}
			retVal.m_Author = null;
			if (m_Author != null)
			{
				retVal.m_Author = (Author)m_Author.Clone();
			}
			return retVal;
		}

		/// <summary>
		/// TargetNamespace and Namespace return the same VOEvent 1.1 namespace string.
		/// </summary>
		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqClsOpt("AuthorIVORN", "", XmlObjectBase.XmlElementType.Element, typeof(EventIVORN))]
		public EventIVORN AuthorIVORN
		{
			get { return m_AuthorIVORN; }
			// Null clears the child. Otherwise the child is renamed through SetElementName to the
			// tag this slot uses, so an EventIVORN built under its default name is stored as
			// AuthorIVORN here. The object itself is kept, not copied, so later changes made
			// through the caller's reference show up here.
			set
			{
				if (value == null)
				{
					m_AuthorIVORN = null;
					return;
				}
				SetElementName(value, "AuthorIVORN");
				m_AuthorIVORN = value;
			}
		}

		[ElementInfoSeqPrimOpt("Date", "", "IsValidDate", Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Date
		{
			// Throws LtInvalidStateException while no date is present, so check IsValidDate or
			// assign a date first.
			get
			{
				if (!m_IsValidDate)
					throw new LtInvalidStateException("The Property Date is not valid. Set DateValid = true");
				return m_Date;
			}
			// Copies the incoming value into the existing holder, keeping that holder's DateType,
			// rather than storing the passed object. The getter therefore returns the internal
			// holder, and the caller's object stays separate.
			set
			{
				m_IsValidDate = true;
				m_Date.SetDateTime(value, m_Date.Type);
			}
		}
		public bool IsValidDate
		{
			get { return m_IsValidDate; }
			// Does nothing when the flag already matches. On a change, it first assigns a fresh
			// date through the Date setter, which forces the flag true, and then writes the
			// requested flag. That order is what lets false stick. Turning the flag on yields a
			// default date that reads without throwing, and turning it off discards the old date.
			set
			{
				if (value != m_IsValidDate)
				{
					Date = new XmlDateTime(XmlDateTime.DateType.DateTime);
					m_IsValidDate = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get { return m_Description; }
			// Follows the same rule as AuthorIVORN: null clears the child, and any other value is
			// renamed to Description and stored by reference.
			set
			{
				if (value == null)
				{
					m_Description = null;
					return;
				}
				SetElementName(value, "Description");
				m_Description = value;
			}
		}

		[ElementInfoSeqClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get { return m_Reference; }
			// Null clears the child; any other value is renamed to Reference and stored without
			// copying.
			set
			{
				if (value == null)
				{
					m_Reference = null;
					return;
				}
				SetElementName(value, "Reference");
				m_Reference = value;
			}
		}

		[ElementInfoSeqClsOpt("Author", "", XmlObjectBase.XmlElementType.Element, typeof(Author))]
		public Author Author
		{
			get { return m_Author; }
			// Null clears the child; any other value is renamed to Author and stored without
			// copying.
			set
			{
				if (value == null)
				{
					m_Author = null;
					return;
				}
				SetElementName(value, "Author");
				m_Author = value;
			}
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// Returns the object itself, since each of these classes is its own XmlObjectBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// Holds author details for Who. Each of the seven text fields is an optional child element
	/// with its own IsValid flag, and each is stored with whitespace preserved.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Author", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Author : XmlCommonBase
	{
		protected bool m_IsValidTitle;
		protected string m_Title;
		protected bool m_IsValidShortName;
		protected string m_ShortName;
		protected bool m_IsValidLogoURL;
		protected string m_LogoURL;
		protected bool m_IsValidContactName;
		protected string m_ContactName;
		protected bool m_IsValidContactEmail;
		protected string m_ContactEmail;
		protected bool m_IsValidContactPhone;
		protected string m_ContactPhone;
		protected bool m_IsValidContributor;
		protected string m_Contributor;

		public Author() : base()
		{
			_elementName = "Author";
			Init();
		}

		public Author(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Empties all seven strings and clears their flags, so every getter throws until its value
		/// is assigned.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Title = "";
			m_IsValidTitle = false;
			m_ShortName = "";
			m_IsValidShortName = false;
			m_LogoURL = "";
			m_IsValidLogoURL = false;
			m_ContactName = "";
			m_IsValidContactName = false;
			m_ContactEmail = "";
			m_IsValidContactEmail = false;
			m_ContactPhone = "";
			m_IsValidContactPhone = false;
			m_Contributor = "";
			m_IsValidContributor = false;
		}

		public override object Clone()
		{
			// Strings are immutable, so copying the references gives an independent copy. The
			// flags are copied too, so absent values stay absent in the clone.
			Author retVal = new Author(_elementName);
			retVal.m_Title = m_Title;
			retVal.m_IsValidTitle = m_IsValidTitle;
			retVal.m_ShortName = m_ShortName;
			retVal.m_IsValidShortName = m_IsValidShortName;
			retVal.m_LogoURL = m_LogoURL;
			retVal.m_IsValidLogoURL = m_IsValidLogoURL;
			retVal.m_ContactName = m_ContactName;
			retVal.m_IsValidContactName = m_IsValidContactName;
			retVal.m_ContactEmail = m_ContactEmail;
			retVal.m_IsValidContactEmail = m_IsValidContactEmail;
			retVal.m_ContactPhone = m_ContactPhone;
			retVal.m_IsValidContactPhone = m_IsValidContactPhone;
			retVal.m_Contributor = m_Contributor;
			retVal.m_IsValidContributor = m_IsValidContributor;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[ElementInfoSeqPrimOpt("title", "", "IsValidTitle", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Title
		{
			get
			{
				if (!m_IsValidTitle)
					throw new LtInvalidStateException("The Property title is not valid. Set titleValid = true");
				return m_Title;
			}
			// Applies the preserve whitespace rule that the metadata above also declares, then
			// marks the value present. An empty string still counts as present.
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidTitle = true;
				m_Title = value;
			}
		}
		public bool IsValidTitle
		{
			get { return m_IsValidTitle; }
			set
			{
				// On a change, assigns "" through Title, which raises the flag, and then stores
				// the requested flag. So IsValidTitle = true on an unset title makes Title read as
				// "", while false drops any earlier text. Setting the flag to its current value
				// keeps the text.
				if (value != m_IsValidTitle)
				{
					Title = "";
					m_IsValidTitle = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("shortName", "", "IsValidShortName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string ShortName
		{
			get
			{
				if (!m_IsValidShortName)
					throw new LtInvalidStateException("The Property shortName is not valid. Set shortNameValid = true");
				return m_ShortName;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidShortName = true;
				m_ShortName = value;
			}
		}
		public bool IsValidShortName
		{
			get { return m_IsValidShortName; }
			set
			{
				// Uses the same toggle rule as IsValidTitle, with an empty short name as the reset
				// value. The remaining Is-valid setters below follow it as well.
				if (value != m_IsValidShortName)
				{
					ShortName = "";
					m_IsValidShortName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("logoURL", "", "IsValidLogoURL", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string LogoURL
		{
			get
			{
				if (!m_IsValidLogoURL)
					throw new LtInvalidStateException("The Property logoURL is not valid. Set logoURLValid = true");
				return m_LogoURL;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidLogoURL = true;
				m_LogoURL = value;
			}
		}
		public bool IsValidLogoURL
		{
			get { return m_IsValidLogoURL; }
			set
			{
				if (value != m_IsValidLogoURL)
				{
					LogoURL = "";
					m_IsValidLogoURL = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("contactName", "", "IsValidContactName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string ContactName
		{
			get
			{
				if (!m_IsValidContactName)
					throw new LtInvalidStateException("The Property contactName is not valid. Set contactNameValid = true");
				return m_ContactName;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidContactName = true;
				m_ContactName = value;
			}
		}
		public bool IsValidContactName
		{
			get { return m_IsValidContactName; }
			set
			{
				if (value != m_IsValidContactName)
				{
					ContactName = "";
					m_IsValidContactName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("contactEmail", "", "IsValidContactEmail", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string ContactEmail
		{
			get
			{
				if (!m_IsValidContactEmail)
					throw new LtInvalidStateException("The Property contactEmail is not valid. Set contactEmailValid = true");
				return m_ContactEmail;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidContactEmail = true;
				m_ContactEmail = value;
			}
		}
		public bool IsValidContactEmail
		{
			get { return m_IsValidContactEmail; }
			set
			{
				if (value != m_IsValidContactEmail)
				{
					ContactEmail = "";
					m_IsValidContactEmail = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("contactPhone", "", "IsValidContactPhone", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string ContactPhone
		{
			get
			{
				if (!m_IsValidContactPhone)
					throw new LtInvalidStateException("The Property contactPhone is not valid. Set contactPhoneValid = true");
				return m_ContactPhone;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidContactPhone = true;
				m_ContactPhone = value;
			}
		}
		public bool IsValidContactPhone
		{
			get { return m_IsValidContactPhone; }
			set
			{
				if (value != m_IsValidContactPhone)
				{
					ContactPhone = "";
					m_IsValidContactPhone = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("contributor", "", "IsValidContributor", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Contributor
		{
			get
			{
				if (!m_IsValidContributor)
					throw new LtInvalidStateException("The Property contributor is not valid. Set contributorValid = true");
				return m_Contributor;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidContributor = true;
				m_Contributor = value;
			}
		}
		public bool IsValidContributor
		{
			get { return m_IsValidContributor; }
			set
			{
				if (value != m_IsValidContributor)
				{
					Contributor = "";
					m_IsValidContributor = value;
				}
			}
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// An element with text content held in Text and an optional cite attribute. Text has no
	/// validity flag, so it can always be read.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "EventIVORN", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class EventIVORN : XmlCommonBase
	{
		protected bool m_IsValidCite;
		protected string m_Cite;
		protected string _elementText;

		public EventIVORN() : base()
		{
			_elementName = "EventIVORN";
			Init();
		}

		public EventIVORN(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Cite = "";
			m_IsValidCite = false;
			// Text starts as an empty string rather than null.
			_elementText = "";
		}

		public override object Clone()
		{
			// Copies the element name, cite and its flag, and the text, so the clone reads exactly
			// as this object does.
			EventIVORN retVal = new EventIVORN(_elementName);
			retVal.m_Cite = m_Cite;
			retVal.m_IsValidCite = m_IsValidCite;
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("cite", "", "IsValidCite", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Cite
		{
			get
			{
				if (!m_IsValidCite)
					throw new LtInvalidStateException("The Property cite is not valid. Set citeValid = true");
				return m_Cite;
			}
			// Attribute text goes through the collapse whitespace rule, unlike the preserved
			// element strings in Author, so whitespace is normalised before it is stored.
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidCite = true;
				m_Cite = value;
			}
		}
		public bool IsValidCite
		{
			get { return m_IsValidCite; }
			set
			{
				if (value != m_IsValidCite)
				{
					// Resets cite to the collapsed empty string, then stores the requested flag,
					// following the same order as the other toggles.
					Cite = "";
					m_IsValidCite = value;
				}
			}
		}

		/// <summary>
		/// Stores whatever is assigned, including null, with no whitespace handling and no flag.
		/// </summary>
		public string Text
		{
			get { return _elementText; }
			set { _elementText = value; }
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// Carries only attributes. Uri's metadata names no validity flag, so uri is always treated as
	/// present, while type and name are optional and flagged.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Reference", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Reference : XmlCommonBase
	{
		protected string m_Uri;
		protected bool m_IsValidType;
		protected string m_Type;
		protected bool m_IsValidName;
		protected string m_Name;

		public Reference() : base()
		{
			_elementName = "Reference";
			Init();
		}

		public Reference(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Uri = "";
			m_Type = "";
			m_IsValidType = false;
			m_Name = "";
			m_IsValidName = false;
		}

		public override object Clone()
		{
			Reference retVal = new Reference(_elementName);
			retVal.m_Uri = m_Uri;
			retVal.m_Type = m_Type;
			retVal.m_IsValidType = m_IsValidType;
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("uri", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Uri
		{
			// Never throws. It returns "" until a uri is assigned.
			get
			{
				return m_Uri;
			}
			set
			{
				// Collapses whitespace like the other attributes here. There is no flag to raise.
				value = WhitespaceUtils.Collapse(value);
				m_Uri = value;
			}
		}

		[AttributeInfoPrimitive("type", "", "IsValidType", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Type
		{
			get
			{
				if (!m_IsValidType)
					throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				return m_Type;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidType = true;
				m_Type = value;
			}
		}
		public bool IsValidType
		{
			get { return m_IsValidType; }
			set
			{
				if (value != m_IsValidType)
				{
					// Resets type to "" and then stores the flag, so true exposes an empty type
					// and false hides the old one.
					Type = "";
					m_IsValidType = value;
				}
			}
		}

		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				m_IsValidName = true;
				m_Name = value;
			}
		}
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				if (value != m_IsValidName)
				{
					// Resets name to "" and then stores the flag, following the same order as
					// IsValidType.
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		public override string Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
