/*
 * Wraps an object handed to the constructor and forwards every property read or write to the
 * member of the same name on it, which is resolved at run time. Getters convert the returned value
 * to the declared type with Conversions. Setters pass the value as the single argument. Nothing is
 * cached, so each access reaches the wrapped object. A null or unsuitable object is only noticed
 * when a property is first used.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;


namespace ALRINO.ACP
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class ImageSet
	{
		public ImageSet(object ImageSet)
		{
			m_ImageSet = ImageSet;
		}


		public short Binning
		{
			get
			{
				// A result that cannot be converted to short throws here, not when the object is
				// wrapped.
				return Conversions.ToShort(NewLateBinding.LateGet(m_ImageSet, null, "Binning", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "Binning", new object[] { value }, null, null);
			}
		}


		public short Count
		{
			get
			{
				return Conversions.ToShort(NewLateBinding.LateGet(m_ImageSet, null, "Count", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "Count", new object[] { value }, null, null);
			}
		}


		public string FilterName
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(m_ImageSet, null, "FilterName", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "FilterName", new object[] { value }, null, null);
			}
		}


		public int FilterNum
		{
			get
			{
				return Conversions.ToInteger(NewLateBinding.LateGet(m_ImageSet, null, "FilterNum", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "FilterNum", new object[] { value }, null, null);
			}
		}


		public float Interval
		{
			get
			{
				return Conversions.ToSingle(NewLateBinding.LateGet(m_ImageSet, null, "Interval", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "Interval", new object[] { value }, null, null);
			}
		}


		public float SubFrame
		{
			get
			{
				return Conversions.ToSingle(NewLateBinding.LateGet(m_ImageSet, null, "SubFrame", new object[0], null, null, null));
			}
			set
			{
				NewLateBinding.LateSet(m_ImageSet, null, "SubFrame", new object[] { value }, null, null);
			}
		}

		/// <summary>
		/// Typed as object so that every member call goes through late binding; ImageSetList
		/// creates one of these for each item added.
		/// </summary>
		private object m_ImageSet;
	}
}
