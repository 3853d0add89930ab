/*
 * Static helpers over untyped sequences: the greatest length among several sequences, and a
 * recursive test for sequences that hold nothing but nulls or empty text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zalmevo.Variabili
{
	#region Lista
	public static class Lista
	{
		#region metodi
		#region metodi pubblici statici
		/// <summary>
		/// Counts each non-null inner sequence by enumerating it, and a string counts its
		/// characters. So {[1,2], null, "abc"} gives 3, and null or empty input gives 0.
		/// </summary>
		public static int MaxDimensione(IEnumerable<IEnumerable> array)
		{
			int res = 0;

			if (!(array is null))
			{
				foreach (IEnumerable tmp in array)
				{
					if (!(tmp is null))
					{
						int len = tmp.Cast<object>().Count();

						if (len > res)
							res = len;
					}//if
				}//foreach
			}//if

			return res;
		}//int
		#endregion;
		#region metodi pubblici statici
		/// <summary>
		/// Recurses into nested sequences, strings included. So {null, "", an empty array} counts
		/// as empty, while {" "} does not, because the space character's text is not empty.
		/// </summary>
		public static bool IsNullOrEmpty(IEnumerable array)
		{
			if (!(array is null))
			{
				foreach (object tmp in array)
				{
					if (!(tmp is null))
					{
						if (tmp is IEnumerable)
						{
							if (!IsNullOrEmpty((IEnumerable)tmp))
								return false;
						}//if
						else
						{
							if (!string.IsNullOrEmpty(tmp.ToString()))
								return false;
						}//if
					}//if
				}//foreach
			}//if

			return true;
		}//bool
		#endregion;
		#endregion;
	}//Lista
	#endregion;
}//Zalmevo.Variabili
