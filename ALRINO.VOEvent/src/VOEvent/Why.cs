/*
 * Models the Why block of a VOEvent 1.1 message: an importance score, an expiry time, optional
 * Name and Concept text, and any number of Inference children. Each Inference carries a
 * probability, a relation, a name, a concept and an optional Description and Reference. Flagged
 * primitive values follow one pattern: the getter throws LtInvalidStateException until a value is
 * assigned or its IsValid flag is set true, and clearing the flag resets the stored value. The
 * Inferences collection is created by Init and exposed without a setter, so callers add to it
 * rather than replace it, and Clone copies each child into the new object's collection.
 */
using System;
using LiquidTechnologies.Runtime.Net20;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Why", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Why : XmlCommonBase
	{
		protected bool m_IsValidImportance;
		protected float m_Importance;
		protected bool m_IsValidExpires;
		protected XmlDateTime m_Expires;
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidConcept;
		protected string m_Concept;
		/// <summary>
		/// Created by Init and never replaced, so code holding this collection keeps seeing the
		/// object's current children.
		/// </summary>
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> m_Inferences;

		public Why() : base()
		{
			_elementName = "Why";
			Init();
		}

		public Why(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			// Clears every flagged value, gives Expires a fresh DateTime holder and builds an
			// empty Inference collection. The Inference collection's arguments are passed as they
			// stand to the collection constructor.
			Registration.iRegistrationIndicator = 0;
			m_Importance = 0;
			m_IsValidImportance = false;
			m_Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
			m_IsValidExpires = false;
			m_Name = "";
			m_IsValidName = false;
			m_Concept = "";
			m_IsValidConcept = false;
			m_Inferences = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference>("Inference", "", 0, -1, false);
		}

		public override object Clone()
		{
			Why retVal = new Why(_elementName);
			retVal.m_Importance = m_Importance;
			retVal.m_IsValidImportance = m_IsValidImportance;
			// The Expires setter writes into its holder in place, so the clone gets its own holder
			// rather than sharing this one.
			retVal.m_Expires = (XmlDateTime)m_Expires.Clone();
			retVal.m_IsValidExpires = m_IsValidExpires;
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			retVal.m_Concept = m_Concept;
			retVal.m_IsValidConcept = m_IsValidConcept;
			// The clone's collection is empty after its constructor runs Init. Each inference is
			// cloned and appended in order, so the copy keeps the same order and shares no child
			// objects.
			foreach (Inference child in m_Inferences)
			{
				retVal.m_Inferences.Add((Inference)child.Clone());
			}
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("importance", "", "IsValidImportance", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public float Importance
		{
			get
			{
				if (!m_IsValidImportance)
					throw new LtInvalidStateException("The Property importance is not valid. Set importanceValid = true");
				return m_Importance;
			}
			set
			{
				// Any float marks the importance present, including 0. No range is checked here.
				m_IsValidImportance = true;
				m_Importance = value;
			}
		}
		public bool IsValidImportance
		{
			get { return m_IsValidImportance; }
			set
			{
				if (value != m_IsValidImportance)
				{
					// Assigning 0 through the setter raises the flag, and the requested flag is
					// written afterwards. So true makes Importance read 0, and false hides the old
					// score.
					Importance = 0;
					m_IsValidImportance = value;
				}
			}
		}

		[AttributeInfoPrimitive("expires", "", "IsValidExpires", Conversions.ConversionType.DateTime, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public XmlDateTime Expires
		{
			get
			{
				if (!m_IsValidExpires)
					throw new LtInvalidStateException("The Property expires is not valid. Set expiresValid = true");
				return m_Expires;
			}
			set
			{
				// Copies into the existing holder and keeps its DateTime kind, in the same way as
				// Who.Date. The getter returns that internal holder.
				m_IsValidExpires = true;
				m_Expires.SetDateTime(value, m_Expires.Type);
			}
		}
		public bool IsValidExpires
		{
			get { return m_IsValidExpires; }
			set
			{
				if (value != m_IsValidExpires)
				{
					// On a change, resets Expires to a new empty date and then writes the flag.
					// Because the reset runs through the setter, the flag write must come last.
					Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
					m_IsValidExpires = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				// Name and Concept are child elements, and they keep their whitespace as given.
				value = WhitespaceUtils.Preserve(value);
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
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Concept", "", "IsValidConcept", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Concept
		{
			get
			{
				if (!m_IsValidConcept)
					throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
				return m_Concept;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidConcept = true;
				m_Concept = value;
			}
		}
		public bool IsValidConcept
		{
			get { return m_IsValidConcept; }
			set
			{
				if (value != m_IsValidConcept)
				{
					Concept = "";
					m_IsValidConcept = value;
				}
			}
		}

		[ElementInfoSeqClsCol("Inference", "", XmlObjectBase.XmlElementType.Element)]
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inference> Inferences
		{
			// Returns the live collection, so adding or removing items here changes this Why
			// directly.
			get { return m_Inferences; }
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
	/// A single inference under Why. Probability and relation are attributes, Name and Concept are
	/// optional text elements, and Description and Reference are optional child objects.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Inference", "http://www.ivoa.net/xml/VOEvent/v1.1", true, false)]
	public class Inference : XmlCommonBase
	{
		protected bool m_IsValidProbability;
		protected float m_Probability;
		protected bool m_IsValidRelation;
		protected string m_Relation;
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidConcept;
		protected string m_Concept;
		protected Description m_Description;
		protected Reference m_Reference;

		public Inference() : base()
		{
			_elementName = "Inference";
			Init();
		}

		public Inference(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			// Clears all four flagged values and both children, so a new inference reports nothing
			// as present.
			Registration.iRegistrationIndicator = 0;
			m_Probability = 0;
			m_IsValidProbability = false;
			m_Relation = "";
			m_IsValidRelation = false;
			m_Name = "";
			m_IsValidName = false;
			m_Concept = "";
			m_IsValidConcept = false;
			m_Description = null;
			m_Reference = null;
		}

		public override object Clone()
		{
			Inference retVal = new Inference(_elementName);
			retVal.m_Probability = m_Probability;
			retVal.m_IsValidProbability = m_IsValidProbability;
			retVal.m_Relation = m_Relation;
			retVal.m_IsValidRelation = m_IsValidRelation;
			retVal.m_Name = m_Name;
			retVal.m_IsValidName = m_IsValidName;
			retVal.m_Concept = m_Concept;
			retVal.m_IsValidConcept = m_IsValidConcept;
			// Description and Reference are cloned when present and stay null otherwise, so the
			// copy shares no child with this inference.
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
			return retVal;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v1.1"; }
		}

		[AttributeInfoPrimitive("probability", "", "IsValidProbability", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public float Probability
		{
			get
			{
				if (!m_IsValidProbability)
					throw new LtInvalidStateException("The Property probability is not valid. Set probabilityValid = true");
				return m_Probability;
			}
			set
			{
				// Any float is accepted and marks the probability present. No range check is made.
				m_IsValidProbability = true;
				m_Probability = value;
			}
		}
		public bool IsValidProbability
		{
			get { return m_IsValidProbability; }
			set
			{
				if (value != m_IsValidProbability)
				{
					// Resets the probability to 0 through the setter, then writes the requested
					// flag.
					Probability = 0;
					m_IsValidProbability = value;
				}
			}
		}

		[AttributeInfoPrimitive("relation", "", "IsValidRelation", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", -1, -1, "", "", "", "", -1)]
		public string Relation
		{
			get
			{
				if (!m_IsValidRelation)
					throw new LtInvalidStateException("The Property relation is not valid. Set relationValid = true");
				return m_Relation;
			}
			set
			{
				// This attribute keeps whitespace as given, unlike Reference's attributes, which
				// are collapsed.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidRelation = true;
				m_Relation = value;
			}
		}
		public bool IsValidRelation
		{
			get { return m_IsValidRelation; }
			set
			{
				if (value != m_IsValidRelation)
				{
					// Resets the relation to "" and then stores the requested flag.
					Relation = "";
					m_IsValidRelation = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Name
		{
			get
			{
				if (!m_IsValidName)
					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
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
					Name = "";
					m_IsValidName = value;
				}
			}
		}

		[ElementInfoSeqPrimOpt("Concept", "", "IsValidConcept", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
		public string Concept
		{
			get
			{
				if (!m_IsValidConcept)
					throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
				return m_Concept;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidConcept = true;
				m_Concept = value;
			}
		}
		public bool IsValidConcept
		{
			get { return m_IsValidConcept; }
			set
			{
				if (value != m_IsValidConcept)
				{
					Concept = "";
					m_IsValidConcept = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(Description))]
		public Description Description
		{
			get { return m_Description; }
			set
			{
				// Null clears the description. Otherwise the child is renamed to Description and
				// stored by reference, so later edits made through the caller's object appear
				// here.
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
			set
			{
				// Null clears the reference. Otherwise the child is renamed to Reference and
				// stored without copying.
				if (value == null)
				{
					m_Reference = null;
					return;
				}
				SetElementName(value, "Reference");
				m_Reference = value;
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
