// Stands in for the games-services plug-in's OurUtils.Misc: the argument check its clients use.
using System;

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			return value;
		}
	}
}
