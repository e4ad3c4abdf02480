// Stand-in for the XPlugin.Data.Json plugin, handing on to Newtonsoft.Json: a missing key reads
// as an empty token, so the Opt* defaults apply; enumerating an object yields its values, each
// with the Name of its key.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace XPlugin.Data.Json
{
	public class JToken
	{
		protected readonly Newtonsoft.Json.Linq.JToken token;
		public string Name { get; private set; }
		internal JToken(Newtonsoft.Json.Linq.JToken token, string name) { this.token = token; Name = name; }

		public JToken this[string key]
		{
			get { return new JToken((token as Newtonsoft.Json.Linq.JObject)?[key], key); }
		}
		public int OptInt(int defaultValue)
		{
			return token != null && (token.Type == JTokenType.Integer || token.Type == JTokenType.Float) ? token.Value<int>() : defaultValue;
		}
		public bool OptBool(bool defaultValue) { return token != null && token.Type == JTokenType.Boolean ? token.Value<bool>() : defaultValue; }
		public string AsString() { return token == null ? null : token.Type == JTokenType.String ? token.Value<string>() : token.ToString(); }
		public JObject AsObject() { return new JObject(token as Newtonsoft.Json.Linq.JObject ?? new Newtonsoft.Json.Linq.JObject()); }
	}

	public class JObject : JToken, IEnumerable<JToken>
	{
		internal JObject(Newtonsoft.Json.Linq.JObject token) : base(token, null) { }
		public static JObject Parse(string json) { return new JObject(Newtonsoft.Json.Linq.JObject.Parse(json)); }
		public IEnumerator<JToken> GetEnumerator()
		{
			return ((Newtonsoft.Json.Linq.JObject)token).Properties().Select(p => new JToken(p.Value, p.Name)).GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
