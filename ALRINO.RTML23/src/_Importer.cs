/*
 * Declares a GUID-tagged interop interface: a Database property, Import and ImportString methods,
 * and read-only Users, Projects and Plans lists.
 */
using System.Runtime.InteropServices;
using ALRINO.Scheduler;
using System.Collections;

namespace ALRINO.RTML23
{
	[GuidAttribute("C8382DB9-CD24-4cbd-B674-8DE34E882DD5")]
	public interface _Importer
	{
		ALRINO.Scheduler.Database DB{get;set;}
		void Import(string RtmlFile);
		void ImportString(string XML);

		ArrayList Users{get;}
		ArrayList Projects{get;}
		ArrayList Plans{get;}
	}
}
