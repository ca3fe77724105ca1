/*
 * Exposes a static, settable Activity1 field named Context, readable anywhere.
 */
using ModernHttpClient;

using Lanvevio;

namespace Lanvevio
{
	public class Config
	{
		public static Activity1 Context;
	}
}
