/*
 * Gathers objects by wrapping each added item in a new ImageSet, then enumerates the wrappers in
 * insertion order.
 */
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;


namespace ALRINO.ACP
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class ImageSetList : IEnumerable
	{
		public ImageSetList()
		{
			m_Images = new List<ImageSet>();
		}


		public void Add(object newItem)
		{
			// A null item is not rejected: it becomes an ImageSet that wraps null.
			m_Images.Add(new ImageSet(newItem));
		}


		public int Count
		{
			get
			{
				return m_Images.Count;
			}
		}


		public IEnumerator GetEnumerator()
		{
			// Adding items while enumerating makes this enumerator throw.
			return m_Images.GetEnumerator();
		}


		private List<ImageSet> m_Images;
	}
}
