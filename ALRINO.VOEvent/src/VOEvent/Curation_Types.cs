/*
 * Binds simple VOEvent 1.1 curation elements. ContactName, ContactEmail, ContactPhone, Publisher,
 * PublisherID and Date each hold only their element text, which is "" after Init; Clone copies
 * that text under the same element name. Property and Analysis carry no content, so Init and Clone
 * keep only the element name. Every class reports the VOEvent 1.1 namespace from both Namespace
 * and TargetNamespace.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	/// <summary>
	/// Maps the ContactName element of the VOEvent 1.1 namespace onto this class; its text content
	/// lives in _elementText.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ContactName", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class ContactName : XmlCommonBase
	{
		protected string _elementText;

		public ContactName() : base()
		{
			_elementName = "ContactName";
			Init();
		}

		/// <summary>
		/// Lets the type bind under another tag name; Clone passes the current name so that the
		/// copy keeps it.
		/// </summary>
		public ContactName(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Resets the text to "", which both constructors rely on after they set the name.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		/// <summary>
		/// Copies only the name and the text, since there is no other state.
		/// </summary>
		public override object Clone()
		{
			ContactName retVal = new ContactName(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// Text has no validity flag, so an unset value reads back as "" rather than throwing, and
		/// a set value is stored with no whitespace rule applied.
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
	/// Same shape as ContactName, bound to the ContactEmail element.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ContactEmail", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class ContactEmail : XmlCommonBase
	{
		protected string _elementText;

		public ContactEmail() : base()
		{
			_elementName = "ContactEmail";
			Init();
		}

		public ContactEmail(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		public override object Clone()
		{
			ContactEmail retVal = new ContactEmail(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// Stores the string exactly as given; nothing checks its form.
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
	/// Same shape as ContactName, bound to the ContactPhone element.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ContactPhone", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class ContactPhone : XmlCommonBase
	{
		protected string _elementText;

		public ContactPhone() : base()
		{
			_elementName = "ContactPhone";
			Init();
		}

		public ContactPhone(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		public override object Clone()
		{
			ContactPhone retVal = new ContactPhone(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// Stores the string exactly as given; nothing checks it as a phone number.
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
	/// Same shape as ContactName, bound to the Publisher element.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Publisher", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Publisher : XmlCommonBase
	{
		protected string _elementText;

		public Publisher() : base()
		{
			_elementName = "Publisher";
			Init();
		}

		public Publisher(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		public override object Clone()
		{
			Publisher retVal = new Publisher(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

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
	/// Same shape as ContactName, bound to the PublisherID element.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "PublisherID", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class PublisherID : XmlCommonBase
	{
		protected string _elementText;

		public PublisherID() : base()
		{
			_elementName = "PublisherID";
			Init();
		}

		public PublisherID(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		public override object Clone()
		{
			PublisherID retVal = new PublisherID(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// Stored as plain text, like the other curation values.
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
	/// Same shape as ContactName, bound to the Date element.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Date", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Date : XmlCommonBase
	{
		protected string _elementText;

		public Date() : base()
		{
			_elementName = "Date";
			Init();
		}

		public Date(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
		}

		public override object Clone()
		{
			Date retVal = new Date(_elementName);
			retVal._elementText = _elementText;
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		/// <summary>
		/// The date is kept as a plain string; nothing here parses or checks it.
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
	/// Binds Property with no fields, so no text or children are kept and Clone yields only an
	/// element with the same name.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Property", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Property : XmlCommonBase
	{

		public Property() : base()
		{
			_elementName = "Property";
			Init();
		}

		public Property(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		/// <summary>
		/// Only the element name carries over to the copy.
		/// </summary>
		public override object Clone()
		{
			Property retVal = new Property(_elementName);
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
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
	/// Binds Analysis with no fields, in the same way as Property.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Analysis", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Analysis : XmlCommonBase
	{

		public Analysis() : base()
		{
			_elementName = "Analysis";
			Init();
		}

		public Analysis(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		/// <summary>
		/// Only the element name carries over to the copy.
		/// </summary>
		public override object Clone()
		{
			Analysis retVal = new Analysis(_elementName);
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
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
