/*
 * Builds two tables of six-integer entries and a map over one of them, allocating new lists and
 * arrays on every call. Callers reach entries by list position, so the order of the Add calls is
 * part of the contract: inserting or removing one shifts every later index. GetObjectSheetMap
 * assigns 1, 2 or 3 to each index from 0 to 74, one key per entry of GetObjectFrames. Its value
 * first changes at indexes 13 and 29, where that list's first two numbers restart at 0, 0.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

internal sealed class SpriteLayouts
{
	/// <summary>
	/// Returns 40 entries. Each call allocates fresh arrays, so a caller that edits one leaves
	/// later calls unaffected.
	/// </summary>
	public static List<int[]> GetCharacterFrames()
	{
		List<int[]> list = new List<int[]>();
		// Most entries end in 114. The exceptions are indexes 1 to 6 (130), 18 (70), 19 (110), 26
		// and 27 (122), and 36 to 39 (184).
		list.Add(new int[6]
		{
			0,
			0,
			104,
			120,
			64,
			114
		});
		// Indexes 1 to 6 agree in their last five values, and each first value is the previous one
		// plus 144, their third value: 0, 144, 288, up to 720.
		list.Add(new int[6]
		{
			0,
			120,
			144,
			136,
			76,
			130
		});
		list.Add(new int[6]
		{
			144,
			120,
			144,
			136,
			76,
			130
		});
		list.Add(new int[6]
		{
			288,
			120,
			144,
			136,
			76,
			130
		});
		list.Add(new int[6]
		{
			432,
			120,
			144,
			136,
			76,
			130
		});
		list.Add(new int[6]
		{
			576,
			120,
			144,
			136,
			76,
			130
		});
		list.Add(new int[6]
		{
			720,
			120,
			144,
			136,
			76,
			130
		});
		// Among entries whose second value is 0, each first value is the previous entry's first
		// plus its third: 0 + 104 = 104, 104 + 128 = 232, 232 + 176 = 408, and index 19 continues
		// with 408 + 96 = 504.
		list.Add(new int[6]
		{
			104,
			0,
			128,
			120,
			72,
			114
		});
		list.Add(new int[6]
		{
			232,
			0,
			176,
			120,
			85,
			114
		});
		list.Add(new int[6]
		{
			408,
			0,
			96,
			120,
			52,
			114
		});
		// Indexes 10 to 12, 20, 21, 24 and 25 share the second value 256 and chain the same way:
		// 0, 112, 224, then 224 + 120 = 344, 448, 552 and 656.
		list.Add(new int[6]
		{
			0,
			256,
			112,
			120,
			68,
			114
		});
		list.Add(new int[6]
		{
			112,
			256,
			112,
			120,
			60,
			114
		});
		list.Add(new int[6]
		{
			224,
			256,
			120,
			120,
			80,
			114
		});
		// The second value 376 groups indexes 13 to 15, 22, 23, 26 and 27 in the same chained
		// pattern, ending with 552 + 136 = 688.
		list.Add(new int[6]
		{
			0,
			376,
			112,
			120,
			68,
			114
		});
		list.Add(new int[6]
		{
			112,
			376,
			112,
			120,
			84,
			114
		});
		list.Add(new int[6]
		{
			224,
			376,
			120,
			120,
			60,
			114
		});
		list.Add(new int[6]
		{
			0,
			496,
			120,
			120,
			40,
			114
		});
		list.Add(new int[6]
		{
			120,
			496,
			120,
			120,
			40,
			114
		});
		list.Add(new int[6]
		{
			240,
			496,
			120,
			120,
			80,
			70
		});
		list.Add(new int[6]
		{
			504,
			0,
			80,
			120,
			36,
			110
		});
		list.Add(new int[6]
		{
			344,
			256,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			448,
			256,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			344,
			376,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			448,
			376,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			552,
			256,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			656,
			256,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			552,
			376,
			136,
			128,
			64,
			122
		});
		list.Add(new int[6]
		{
			688,
			376,
			136,
			128,
			64,
			122
		});
		list.Add(new int[6]
		{
			360,
			504,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			464,
			504,
			104,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			360,
			624,
			144,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			504,
			624,
			144,
			120,
			64,
			114
		});
		list.Add(new int[6]
		{
			648,
			504,
			104,
			120,
			60,
			114
		});
		list.Add(new int[6]
		{
			752,
			504,
			112,
			120,
			60,
			114
		});
		list.Add(new int[6]
		{
			648,
			624,
			104,
			120,
			36,
			114
		});
		list.Add(new int[6]
		{
			752,
			624,
			104,
			120,
			36,
			114
		});
		// Indexes 36 to 39 differ only in their first value, which steps by 80 from 0 to 240.
		list.Add(new int[6]
		{
			0,
			616,
			80,
			88,
			80,
			184
		});
		list.Add(new int[6]
		{
			80,
			616,
			80,
			88,
			80,
			184
		});
		list.Add(new int[6]
		{
			160,
			616,
			80,
			88,
			80,
			184
		});
		list.Add(new int[6]
		{
			240,
			616,
			80,
			88,
			80,
			184
		});
		return list;
	}

	public static Dictionary<int, int> GetObjectSheetMap()
	{
		// Each loop adds one contiguous range of keys. Dictionary.Add throws ArgumentException on
		// a repeated key, so a range widened into its neighbour fails as soon as the map is built.
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		int value = 1;
		for (int i = 0; i < 13; i++)
		{
			dictionary.Add(i, value);
		}
		value = 2;
		for (int i = 13; i < 29; i++)
		{
			dictionary.Add(i, value);
		}
		value = 3;
		for (int i = 29; i < 38; i++)
		{
			dictionary.Add(i, value);
		}
		value = 2;
		for (int i = 38; i < 43; i++)
		{
			dictionary.Add(i, value);
		}
		value = 3;
		for (int i = 43; i < 50; i++)
		{
			dictionary.Add(i, value);
		}
		value = 2;
		for (int i = 50; i < 62; i++)
		{
			dictionary.Add(i, value);
		}
		value = 3;
		for (int i = 62; i < 67; i++)
		{
			dictionary.Add(i, value);
		}
		value = 2;
		// The last range stops before 75, matching the 75 entries of GetObjectFrames. An entry
		// appended there gets no key here until this bound grows.
		for (int i = 67; i < 75; i++)
		{
			dictionary.Add(i, value);
		}
		return dictionary;
	}

	/// <summary>
	/// Returns 75 entries. The map's ranges (0–12, 13–28, 29–37, 38–42, 43–49, 50–61, 62–66, 67–74)
	/// split this list into runs.
	/// </summary>
	public static List<int[]> GetObjectFrames()
	{
		List<int[]> list = new List<int[]>();
		list.Add(new int[6]
		{
			0,
			0,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			424,
			0,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			0,
			328,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			424,
			328,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			0,
			656,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			424,
			656,
			424,
			328,
			182,
			192
		});
		list.Add(new int[6]
		{
			0,
			984,
			344,
			248,
			150,
			167
		});
		list.Add(new int[6]
		{
			344,
			984,
			280,
			248,
			128,
			158
		});
		list.Add(new int[6]
		{
			0,
			1232,
			456,
			248,
			284,
			160
		});
		list.Add(new int[6]
		{
			0,
			1480,
			400,
			280,
			184,
			232
		});
		list.Add(new int[6]
		{
			400,
			1480,
			400,
			288,
			128,
			228
		});
		list.Add(new int[6]
		{
			0,
			1768,
			432,
			192,
			136,
			234
		});
		// Index 12 repeats the first four values of index 11 and differs only in the last two.
		// Indexes 15 to 17 below do the same with small shifts.
		list.Add(new int[6]
		{
			0,
			1768,
			432,
			192,
			132,
			235
		});
		list.Add(new int[6]
		{
			0,
			0,
			272,
			264,
			136,
			197
		});
		list.Add(new int[6]
		{
			272,
			0,
			248,
			224,
			127,
			191
		});
		list.Add(new int[6]
		{
			520,
			0,
			224,
			224,
			169,
			130
		});
		list.Add(new int[6]
		{
			520,
			0,
			224,
			224,
			173,
			128
		});
		list.Add(new int[6]
		{
			520,
			0,
			224,
			224,
			175,
			127
		});
		list.Add(new int[6]
		{
			0,
			264,
			352,
			264,
			184,
			156
		});
		list.Add(new int[6]
		{
			0,
			528,
			520,
			312,
			242,
			208
		});
		list.Add(new int[6]
		{
			0,
			840,
			384,
			312,
			116,
			224
		});
		// Index 21 has a negative fifth value, as do indexes 56 and 57, and the list stores them
		// as given.
		list.Add(new int[6]
		{
			456,
			1152,
			72,
			32,
			-112,
			12
		});
		list.Add(new int[6]
		{
			384,
			1048,
			408,
			104,
			248,
			95
		});
		list.Add(new int[6]
		{
			176,
			1152,
			280,
			152,
			326,
			102
		});
		list.Add(new int[6]
		{
			56,
			1152,
			120,
			184,
			334,
			88
		});
		// Indexes 25, 24, 23 and 21 chain in reverse list order: 0 + 56 = 56, 56 + 120 = 176, 176
		// + 280 = 456.
		list.Add(new int[6]
		{
			0,
			1152,
			56,
			112,
			314,
			0
		});
		list.Add(new int[6]
		{
			0,
			1336,
			424,
			264,
			96,
			128
		});
		list.Add(new int[6]
		{
			440,
			1336,
			400,
			448,
			168,
			188
		});
		list.Add(new int[6]
		{
			0,
			1600,
			440,
			424,
			204,
			172
		});
		list.Add(new int[6]
		{
			0,
			0,
			368,
			192,
			204,
			112
		});
		list.Add(new int[6]
		{
			368,
			0,
			368,
			192,
			204,
			112
		});
		list.Add(new int[6]
		{
			0,
			192,
			368,
			192,
			204,
			112
		});
		list.Add(new int[6]
		{
			0,
			384,
			216,
			128,
			160,
			140
		});
		list.Add(new int[6]
		{
			0,
			512,
			648,
			520,
			440,
			292
		});
		list.Add(new int[6]
		{
			0,
			1032,
			840,
			680,
			586,
			318
		});
		list.Add(new int[6]
		{
			736,
			0,
			480,
			536,
			264,
			292
		});
		list.Add(new int[6]
		{
			840,
			536,
			424,
			528,
			274,
			248
		});
		list.Add(new int[6]
		{
			840,
			1064,
			712,
			572,
			482,
			304
		});
		// Index 38 starts a run mapped to 2 after the 3s. Its first values chain to 1128 = 744 +
		// 384 and 1400 = 1128 + 272.
		list.Add(new int[6]
		{
			744,
			0,
			384,
			296,
			160,
			192
		});
		list.Add(new int[6]
		{
			1128,
			0,
			272,
			288,
			134,
			192
		});
		list.Add(new int[6]
		{
			1400,
			0,
			208,
			272,
			120,
			208
		});
		list.Add(new int[6]
		{
			744,
			296,
			312,
			240,
			160,
			200
		});
		list.Add(new int[6]
		{
			1056,
			296,
			288,
			248,
			70,
			184
		});
		list.Add(new int[6]
		{
			1216,
			0,
			240,
			232,
			128,
			188
		});
		list.Add(new int[6]
		{
			1216,
			232,
			272,
			272,
			144,
			201
		});
		list.Add(new int[6]
		{
			368,
			192,
			328,
			280,
			190,
			200
		});
		list.Add(new int[6]
		{
			1456,
			0,
			96,
			88,
			72,
			80
		});
		list.Add(new int[6]
		{
			1488,
			88,
			360,
			256,
			340,
			244
		});
		list.Add(new int[6]
		{
			1264,
			504,
			400,
			296,
			386,
			292
		});
		list.Add(new int[6]
		{
			1264,
			800,
			296,
			264,
			332,
			272
		});
		list.Add(new int[6]
		{
			352,
			224,
			272,
			296,
			100,
			168
		});
		list.Add(new int[6]
		{
			520,
			536,
			216,
			336,
			100,
			156
		});
		// Indexes 52 to 55 and 57 share the first value 736 and stack by their fourth value: 536 +
		// 24 = 560, 560 + 72 = 632, 632 + 24 = 656, 656 + 16 = 672.
		list.Add(new int[6]
		{
			736,
			536,
			32,
			24,
			8,
			12
		});
		list.Add(new int[6]
		{
			736,
			560,
			268,
			72,
			8,
			40
		});
		list.Add(new int[6]
		{
			736,
			632,
			360,
			24,
			8,
			12
		});
		list.Add(new int[6]
		{
			736,
			656,
			152,
			16,
			8,
			8
		});
		list.Add(new int[6]
		{
			1004,
			544,
			40,
			80,
			-88,
			56
		});
		list.Add(new int[6]
		{
			736,
			672,
			80,
			192,
			-44,
			96
		});
		// From index 57 to 61, each first value is the previous first plus the previous third: 736
		// + 80 = 816, then 928, 1064 and 1224.
		list.Add(new int[6]
		{
			816,
			672,
			112,
			256,
			0,
			148
		});
		list.Add(new int[6]
		{
			928,
			672,
			136,
			320,
			40,
			176
		});
		list.Add(new int[6]
		{
			1064,
			672,
			160,
			336,
			60,
			184
		});
		list.Add(new int[6]
		{
			1224,
			672,
			120,
			360,
			64,
			192
		});
		list.Add(new int[6]
		{
			1664,
			344,
			280,
			280,
			112,
			160
		});
		list.Add(new int[6]
		{
			1664,
			624,
			240,
			272,
			112,
			144
		});
		list.Add(new int[6]
		{
			1560,
			896,
			248,
			272,
			116,
			144
		});
		list.Add(new int[6]
		{
			1552,
			1168,
			264,
			256,
			128,
			136
		});
		list.Add(new int[6]
		{
			1552,
			1424,
			368,
			328,
			160,
			176
		});
		// Indexes 67 to 74 form the last run mapped to 2, and their sixth values range from 120 to
		// 756.
		list.Add(new int[6]
		{
			840,
			1032,
			152,
			144,
			68,
			632
		});
		list.Add(new int[6]
		{
			992,
			1032,
			152,
			192,
			64,
			684
		});
		list.Add(new int[6]
		{
			840,
			1224,
			264,
			336,
			136,
			720
		});
		list.Add(new int[6]
		{
			1344,
			288,
			256,
			680,
			144,
			656
		});
		list.Add(new int[6]
		{
			1608,
			0,
			336,
			776,
			184,
			756
		});
		list.Add(new int[6]
		{
			1600,
			776,
			424,
			664,
			216,
			640
		});
		list.Add(new int[6]
		{
			1128,
			1440,
			560,
			376,
			296,
			360
		});
		list.Add(new int[6]
		{
			440,
			1784,
			688,
			144,
			360,
			120
		});
		return list;
	}
}
