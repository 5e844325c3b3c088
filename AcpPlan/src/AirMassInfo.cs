/*
 * Holds an AirMass value paired with an integer TimeLimit; the constructor sets both, and
 * afterwards they can only be read.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;


namespace ALRINO.ACP
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(false)]
	public class AirMassInfo
	{
		public AirMassInfo(float am, int tl)
		{
			m_AirMass = am;
			m_TimeLimit = tl;
		}


		public float AirMass
		{
			get
			{
				return m_AirMass;
			}
		}


		public int TimeLimit
		{
			get
			{
				return m_TimeLimit;
			}
		}
		
		/// <summary>
		/// No member writes these fields after construction.
		/// </summary>
		private float m_AirMass;
		private int m_TimeLimit;
	}
}
