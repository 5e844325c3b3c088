/*
 * Holds a ZenDist value paired with an integer TimeLimit, like AirMassInfo; the constructor sets
 * both, and afterwards they can only be read.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;


namespace ALRINO.ACP
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class ZenDistInfo
	{
		public ZenDistInfo(float zd, int tl)
		{
			m_ZenDist = zd;
			m_TimeLimit = tl;
		}


		public float ZenDist
		{
			get
			{
				return m_ZenDist;
			}
		}


		public int TimeLimit
		{
			get
			{
				return m_TimeLimit;
			}
		}
		
		private float m_ZenDist;
		private int m_TimeLimit;
	}
}
