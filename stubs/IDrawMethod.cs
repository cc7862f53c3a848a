// Stand-in for the host program's plug-in interface; the host program is not here.
// The host calls DrawMethod() for the names a plug-in draws and the action that draws them.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
	public interface IDrawMethod
	{
		(string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action) DrawMethod();
	}
}
