/*
 * A serializable record that pairs a tick count with a date.
 */
using System;

namespace Kakeibo
{
	[Serializable]
	public class ClassAutoEntried
	{
		public long Ticks;
		public DateTime Date;
	}
}
