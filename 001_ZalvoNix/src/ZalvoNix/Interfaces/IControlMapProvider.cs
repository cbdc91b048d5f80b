/*
 * Declares a contract for exposing WinForms controls looked up by string key.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvoNix.Interfaces;

public interface IControlMapProvider
{
	Dictionary<string, Control> GetControlMap();
}
