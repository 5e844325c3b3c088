/*
 * Models one Picture XML element: count and autostack are carried as attributes, and Name,
 * Description, ExposureSpec, Binning, Filter and ExposureOption as child content. Both
 * constructors run Init to set defaults, and Clone builds a copy, cloning the two nested objects.
 * Each optional value pairs a field with an IsValid flag. Its getter throws
 * LtInvalidStateException while the flag is false, and its setter raises the flag. Setting the
 * flag to a new value resets the field to its default. TargetNamespace and Namespace both return
 * an empty string.
 */
using LiquidTechnologies.Runtime.Net20;
namespace ALRINO.RTML23
{
    [XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Picture", "", false, false)]
    public class Picture : XmlCommonBase
    {
        /// <summary>
        /// The flag for m_Count. Every m_IsValid field plays this role for the field declared after
        /// it.
        /// </summary>
        protected bool m_IsValidCount;

        protected uint m_Count;

        protected bool m_IsValidAutostack;

        protected bool m_Autostack;

        protected string m_Name;

        protected bool m_IsValidDescription;

        protected string m_Description;

        /// <summary>
        /// Created by Init, and its setter passes any new value through a null check. Unlike the
        /// optional fields, it has no validity flag.
        /// </summary>
        protected ExposureSpec m_ExposureSpec;

        protected bool m_IsValidBinning;

        protected uint m_Binning;

        protected bool m_IsValidFilter;

        protected string m_Filter;

        /// <summary>
        /// Starts as null after Init and may be set back to null. A null value means no option is
        /// present.
        /// </summary>
        protected ExposureOption m_ExposureOption;

        public Picture()
        {
            // The default element name matches the name in the class's binding attribute.
            this._elementName = "Picture";
            this.Init();
        }

        public Picture(string elementName)
        {
            // Lets the same content carry another element name. Clone uses this constructor so the
            // copy keeps the original's name.
            this._elementName = elementName;
            this.Init();
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0; 
            this.m_Count = 0;
            this.m_IsValidCount = false;
            this.m_Autostack = false;
            this.m_IsValidAutostack = false;
            this.m_Name = "";
            this.m_Description = "";
            this.m_IsValidDescription = false;
            // The string passed here matches the name in this property's binding attribute, so a
            // freshly built Picture already has an ExposureSpec.
            this.m_ExposureSpec = new ExposureSpec("Picture_Choice");
            this.m_Binning = 0;
            this.m_IsValidBinning = false;
            this.m_Filter = "";
            this.m_IsValidFilter = false;
            this.m_ExposureOption = null;
        }

        public override object Clone()
        {
            Picture newObject = new Picture(this._elementName);
            newObject.m_Count = this.m_Count;
            newObject.m_IsValidCount = this.m_IsValidCount;
            newObject.m_Autostack = this.m_Autostack;
            newObject.m_IsValidAutostack = this.m_IsValidAutostack;
            // Strings cannot be changed in place, so copying the reference is enough here. The two
            // nested objects, by contrast, are cloned.
            newObject.m_Name = this.m_Name;
            newObject.m_Description = this.m_Description;
            newObject.m_IsValidDescription = this.m_IsValidDescription;
            newObject.m_ExposureSpec = null;
            if (this.m_ExposureSpec != null)
            {
                newObject.m_ExposureSpec = (ExposureSpec) this.m_ExposureSpec.Clone();
            }
            newObject.m_Binning = this.m_Binning;
            newObject.m_IsValidBinning = this.m_IsValidBinning;
            newObject.m_Filter = this.m_Filter;
            newObject.m_IsValidFilter = this.m_IsValidFilter;
            newObject.m_ExposureOption = null;
            if (this.m_ExposureOption != null)
            {
                newObject.m_ExposureOption = (ExposureOption) this.m_ExposureOption.Clone();
            }
            return newObject;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "";
            }
        }

        [AttributeInfoPrimitive("count", "", "IsValidCount", Conversions.ConversionType.type_unsignedInt, null, WhitespaceUtils.WhitespaceRule.CollapseToSpace, null, "", -1, -1, "", "", "", "", -1)]
        public uint Count
        {
            get
            {
                // For example, reading Count on a new Picture throws until Count is assigned or
                // IsValidCount is set to true.
                if (!(this.m_IsValidCount))
                {
                    throw new LtInvalidStateException("The Property count is not valid. Set countValid = true");
                }
                return this.m_Count;
            }
            set
            {
                this.m_IsValidCount = true;
                this.m_Count = value;
            }
        }

        public bool IsValidCount
        {
            get
            {
                return this.m_IsValidCount;
            }
            set
            {
                if (value != this.m_IsValidCount)
                {
                    // Assigning through the setter raises the flag, and the next line then
                    // overwrites it. Setting true on an unset Count leaves 0 with the flag true.
                    // Setting false on Count = 5 leaves 0 with the flag false.
                    this.Count = 0;
                    this.m_IsValidCount = value;
                }
            }
        }

        [AttributeInfoPrimitive("autostack", "", "IsValidAutostack", Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.CollapseToSpace, null, "", -1, -1, "", "", "", "", -1)]
        public bool Autostack
        {
            get
            {
                if (!(this.m_IsValidAutostack))
                {
                    throw new LtInvalidStateException("The Property autostack is not valid. Set autostackValid = true");
                }
                return this.m_Autostack;
            }
            set
            {
                this.m_IsValidAutostack = true;
                this.m_Autostack = value;
            }
        }

        public bool IsValidAutostack
        {
            get
            {
                return this.m_IsValidAutostack;
            }
            set
            {
                if (value != this.m_IsValidAutostack)
                {
                    // Follows the same pattern as IsValidCount: the setter stores false and raises
                    // the flag, then the requested flag value replaces it.
                    this.Autostack = false;
                    this.m_IsValidAutostack = value;
                }
            }
        }

        [ElementInfoSeqPrimMnd("Name", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Name
        {
            get
            {
                // Name has no validity flag. It starts as an empty string after Init, and its
                // getter never throws.
                return this.m_Name;
            }
            set
            {
                // The value passes through WhitespaceUtils.Preserve, matching the Preserve rule
                // named in the attribute, before it is stored.
                value = WhitespaceUtils.Preserve(value);
                this.m_Name = value;
            }
        }

        [ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Description
        {
            get
            {
                if (!(this.m_IsValidDescription))
                {
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return this.m_Description;
            }
            set
            {
                // The whitespace handling runs before the flag is raised, so the stored text and
                // the flag change together.
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidDescription = true;
                this.m_Description = value;
            }
        }

        public bool IsValidDescription
        {
            get
            {
                return this.m_IsValidDescription;
            }
            set
            {
                if (value != this.m_IsValidDescription)
                {
                    // The reset goes through the Description setter, so the empty string also
                    // passes through Preserve. The flag that setter raises is then replaced by the
                    // requested value.
                    this.Description = "";
                    this.m_IsValidDescription = value;
                }
            }
        }

        [ElementInfoSeqClsMnd("Picture_Choice", "", XmlElementType.PseudoElement, typeof (ExposureSpec), false)]
        public ExposureSpec ExposureSpec
        {
            get
            {
                return this.m_ExposureSpec;
            }
            set
            {
                // The value is checked before it is stored, so the check runs first and only then
                // is the field replaced.
                this.Throw_IfPropertyIsNull(value, "ExposureSpec");
                this.m_ExposureSpec = value;
            }
        }

        [ElementInfoSeqPrimOpt("Binning", "", "IsValidBinning", Conversions.ConversionType.type_unsignedInt, null, WhitespaceUtils.WhitespaceRule.CollapseToSpace, "", -1, -1, "", "16", "0", "", -1)]
        public uint Binning
        {
            get
            {
                if (!(this.m_IsValidBinning))
                {
                    throw new LtInvalidStateException("The Property Binning is not valid. Set BinningValid = true");
                }
                return this.m_Binning;
            }
            set
            {
                // The schema attribute gives this element a range above 0 up to 16. The check runs
                // before the flag and field change, so if it throws, the previous value and flag
                // are kept.
                base.CheckElementRestriction(3, value);
                this.m_IsValidBinning = true;
                this.m_Binning = value;
            }
        }

        public bool IsValidBinning
        {
            get
            {
                return this.m_IsValidBinning;
            }
            set
            {
                if (value != this.m_IsValidBinning)
                {
                    // The reset value 0 is below the allowed range, so it is stored in the field
                    // and not passed through the setter's restriction check.
                    this.m_Binning = 0;
                    this.m_IsValidBinning = value;
                }
            }
        }

        [ElementInfoSeqPrimOpt("Filter", "", "IsValidFilter", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1)]
        public string Filter
        {
            get
            {
                if (!(this.m_IsValidFilter))
                {
                    throw new LtInvalidStateException("The Property Filter is not valid. Set FilterValid = true");
                }
                return this.m_Filter;
            }
            set
            {
                // Filter follows the same pattern as Description: Preserve, then raise the flag,
                // then store.
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidFilter = true;
                this.m_Filter = value;
            }
        }

        public bool IsValidFilter
        {
            get
            {
                return this.m_IsValidFilter;
            }
            set
            {
                if (value != this.m_IsValidFilter)
                {
                    // Same reset as IsValidDescription: the setter stores an empty string and
                    // raises the flag, then the requested value overwrites the flag.
                    this.Filter = "";
                    this.m_IsValidFilter = value;
                }
            }
        }

        [ElementInfoSeqClsOpt("Picture_ChoiceA", "", XmlElementType.PseudoElement, typeof (ExposureOption))]
        public ExposureOption ExposureOption
        {
            get
            {
                return this.m_ExposureOption;
            }
            set
            {
                // Null is accepted with no check, unlike the ExposureSpec setter. Both branches
                // end with the field equal to the given value.
                if (value == null)
                {
                    this.m_ExposureOption = null;
                    return;
                }
                this.m_ExposureOption = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the instance itself rather than a wrapper or copy.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
    }
}
