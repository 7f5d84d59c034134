/*
 * Holds a title string and its value string through plain get/set properties, with no checks, so
 * either may be null.
 */
using System.Runtime.CompilerServices;

namespace Editor.BLL.Models
{
	internal class TitleItem
	{
		private string title;

		private string value;

		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				title = value;
			}
		}

		public string Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The setter's parameter shadows the field, so "this." is needed to store into the
				// field rather than reassign the parameter.
				this.value = value;
			}
		}
	}
}
