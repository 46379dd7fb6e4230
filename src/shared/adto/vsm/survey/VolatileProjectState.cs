/*
 * Holds a project state as plain JSON and as compressed JSON, both set-only strings.
 */
using System.Web;
using duncan;

namespace jalrofen.adto
{
	public struct volatile_state
	{
		string _compressedJson, _json;

        public string compressedJson { set =>      _compressedJson = value; }
		public string json           { set =>                 _json = value; }
	}
}
