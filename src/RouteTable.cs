/*
 * Builds two lookup tables that map strings returned by AssetPaths.Get for fixed integer ids to
 * ordered lists of two-element int arrays. BuildCharacterRoutes and BuildObjectRoutes share no
 * state. Each call allocates and fills a fresh dictionary and returns it, so a caller that edits
 * the result does not change what later calls return. Within each list, the pairs keep the order
 * written here, because List preserves insertion order. The integer ids passed to AssetPaths.Get
 * are used as they stand, and both methods depend on them resolving to distinct strings.
 */
using System.Collections.Generic;

/// <summary>
/// Holds only static builder methods and no fields, so there is nothing to initialise before
/// calling either method.
/// </summary>
internal sealed class RouteTable
{
	/// <summary>
	/// Returns a dictionary of 19 entries. Dictionary.Add throws ArgumentException for a key
	/// already present, so if two ids here resolved to the same string, this method would throw
	/// rather than keep the later list.
	/// </summary>
	public static Dictionary<string, List<int[]>> BuildCharacterRoutes()
	{
		Dictionary<string, List<int[]>> routes = new Dictionary<string, List<int[]>>();
		// A list may hold a single pair. Here the second element of that pair is -1.
		routes.Add(AssetPaths.Get(-1128949912), new List<int[]>
		{
			new int[] { 0, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949914), new List<int[]>
		{
			new int[] { 6, 6 },
			new int[] { 1, 5 },
			new int[] { 2, 5 },
			new int[] { 3, 6 },
			new int[] { 4, 5 },
			new int[] { 5, 5 }
		});
		// First values may repeat within one list. This one runs 9, 7, 8, 7, 9, and only the last
		// pair carries -1 as its second element.
		routes.Add(AssetPaths.Get(-1128949923), new List<int[]>
		{
			new int[] { 9, 4 },
			new int[] { 7, 2 },
			new int[] { 8, 12 },
			new int[] { 7, 4 },
			new int[] { 9, -1 }
		});
		routes.Add(AssetPaths.Get(-1128950618), new List<int[]>
		{
			new int[] { 8, 12 },
			new int[] { 7, -1 }
		});
		routes.Add(AssetPaths.Get(-1128950192), new List<int[]>
		{
			new int[] { 10, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949885), new List<int[]>
		{
			new int[] { 11, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949774), new List<int[]>
		{
			new int[] { 12, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949845), new List<int[]>
		{
			new int[] { 13, 5 },
			new int[] { 10, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949862), new List<int[]>
		{
			new int[] { 13, 4 },
			new int[] { 14, -1 }
		});
		routes.Add(AssetPaths.Get(-1128949804), new List<int[]>
		{
			new int[] { 13, 4 },
			new int[] { 15, -1 }
		});
		// This entry and the eight after it each hold exactly two pairs with consecutive first
		// values: 16/17, then 20/21 through 34/35. Within each entry both pairs share one second
		// value of 3, 5 or 10.
		routes.Add(AssetPaths.Get(-1128950002), new List<int[]>
		{
			new int[] { 16, 3 },
			new int[] { 17, 3 }
		});
		routes.Add(AssetPaths.Get(-1128950574), new List<int[]>
		{
			new int[] { 20, 10 },
			new int[] { 21, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950739), new List<int[]>
		{
			new int[] { 22, 10 },
			new int[] { 23, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950724), new List<int[]>
		{
			new int[] { 24, 10 },
			new int[] { 25, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950769), new List<int[]>
		{
			new int[] { 26, 10 },
			new int[] { 27, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950754), new List<int[]>
		{
			new int[] { 28, 10 },
			new int[] { 29, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950679), new List<int[]>
		{
			new int[] { 30, 5 },
			new int[] { 31, 5 }
		});
		routes.Add(AssetPaths.Get(-1128950664), new List<int[]>
		{
			new int[] { 32, 10 },
			new int[] { 33, 10 }
		});
		routes.Add(AssetPaths.Get(-1128950709), new List<int[]>
		{
			new int[] { 34, 5 },
			new int[] { 35, 5 }
		});
		// The caller takes ownership of the new dictionary. Nothing in this class keeps a
		// reference to it.
		return routes;
	}
	
	/// <summary>
	/// Returns a dictionary of 25 entries, with the same duplicate-key rule as
	/// BuildCharacterRoutes. First values here run up to 74 and overlap with those used by the
	/// character table.
	/// </summary>
	public static Dictionary<string, List<int[]>> BuildObjectRoutes()
	{
		Dictionary<string, List<int[]>> routes = new Dictionary<string, List<int[]>>();
		routes.Add(AssetPaths.Get(-1128951513), new List<int[]>
		{
			new int[] { 0, 12 },
			new int[] { 1, 15 },
			new int[] { 2, 10 },
			new int[] { 3, 12 },
			new int[] { 4, 15 },
			new int[] { 5, 10 }
		});
		routes.Add(AssetPaths.Get(-1128951300), new List<int[]>
		{
			new int[] { 19, -1 }
		});
		routes.Add(AssetPaths.Get(-1128950167), new List<int[]>
		{
			new int[] { 20, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951337), new List<int[]>
		{
			new int[] { 6, 4 },
			new int[] { 7, 6 },
			new int[] { 8, 4 },
			new int[] { 9, 2 },
			new int[] { 10, 2 },
			new int[] { 11, 1 },
			new int[] { 12, -1 }
		});
		// -1 can also appear as the first element of a pair, and here it opens the list.
		routes.Add(AssetPaths.Get(-1128951321), new List<int[]>
		{
			new int[] { -1, 8 },
			new int[] { 21, 2 },
			new int[] { 22, 3 },
			new int[] { 23, 3 },
			new int[] { 24, 3 },
			new int[] { 25, 2 }
		});
		// Some lists end with the pair {-1, -1}, after which no further pairs follow.
		routes.Add(AssetPaths.Get(-1128951762), new List<int[]>
		{
			new int[] { 13, 3 },
			new int[] { 14, 6 },
			new int[] { -1, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951593), new List<int[]>
		{
			new int[] { 19, 9 },
			new int[] { -1, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951783), new List<int[]>
		{
			new int[] { -1, 7 },
			new int[] { 15, 2 },
			new int[] { 16, 3 },
			new int[] { 17, 7 },
			new int[] { 18, 4 },
			new int[] { 5, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951803), new List<int[]>
		{
			new int[] { -1, 4 },
			new int[] { 32, 5 },
			new int[] { 33, 5 },
			new int[] { 34, 4 }
		});
		routes.Add(AssetPaths.Get(-1128951681), new List<int[]>
		{
			new int[] { 35, 3 },
			new int[] { 36, 4 },
			new int[] { 33, 5 },
			new int[] { 37, 4 }
		});
		routes.Add(AssetPaths.Get(-1128950117), new List<int[]>
		{
			new int[] { 50, -1 }
		});
		routes.Add(AssetPaths.Get(-1128950073), new List<int[]>
		{
			new int[] { 51, -1 }
		});
		// This list ends with {13, 4} and {14, -1}, the same two pairs that open the entry added
		// next but one.
		routes.Add(AssetPaths.Get(-1128951512), new List<int[]>
		{
			new int[] { 38, 4 },
			new int[] { 39, 5 },
			new int[] { 40, 3 },
			new int[] { 41, 3 },
			new int[] { 42, 5 },
			new int[] { 13, 4 },
			new int[] { 14, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951536), new List<int[]>
		{
			new int[] { 14, 1 },
			new int[] { -1, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951424), new List<int[]>
		{
			new int[] { -1, 3 },
			new int[] { 43, 4 },
			new int[] { 44, 3 },
			new int[] { 45, 3 }
		});
		routes.Add(AssetPaths.Get(-1128951430), new List<int[]>
		{
			new int[] { -1, 1 },
			new int[] { 26, -1 }
		});
		routes.Add(AssetPaths.Get(-1128951455), new List<int[]>
		{
			new int[] { -1, 1 },
			new int[] { 27, 4 },
			new int[] { 28, 3 }
		});
		routes.Add(AssetPaths.Get(-1128950103), new List<int[]>
		{
			new int[] { 46, 4 },
			new int[] { 47, 3 },
			new int[] { 48, 3 },
			new int[] { 49, 3 }
		});
		// The second values here reach 60, the largest in the file, and first value 30 appears
		// twice with different second values, 6 and then 8.
		routes.Add(AssetPaths.Get(-1128950108), new List<int[]>
		{
			new int[] { 29, 60 },
			new int[] { 30, 6 },
			new int[] { 31, 60 },
			new int[] { 30, 8 }
		});
		routes.Add(AssetPaths.Get(-1128951392), new List<int[]>
		{
			new int[] { 52, 4 },
			new int[] { 53, 3 },
			new int[] { 54, 3 },
			new int[] { 55, 4 }
		});
		routes.Add(AssetPaths.Get(-1128951727), new List<int[]>
		{
			new int[] { 56, 3 },
			new int[] { 57, 2 },
			new int[] { 58, 2 },
			new int[] { 59, 2 },
			new int[] { 60, 2 },
			new int[] { 61, 2 }
		});
		// The longest list, with 38 pairs. After {62, 4} and {63, 6} it alternates first values 64
		// and 63, and it closes with {63, -1}. Removing or reordering a pair changes every
		// position after it.
		routes.Add(AssetPaths.Get(-1128950238), new List<int[]>
		{
			new int[] { 62, 4 },
			new int[] { 63, 6 },
			new int[] { 64, 4 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, 4 },
			new int[] { 64, 2 },
			new int[] { 63, -1 }
		});
		routes.Add(AssetPaths.Get(-1128950258), new List<int[]>
		{
			new int[] { 65, 5 },
			new int[] { 66, -1 }
		});
		// Eight pairs with first values 67 through 74 in strict sequence, and none carries -1.
		routes.Add(AssetPaths.Get(-1128950243), new List<int[]>
		{
			new int[] { 67, 4 },
			new int[] { 68, 6 },
			new int[] { 69, 9 },
			new int[] { 70, 6 },
			new int[] { 71, 7 },
			new int[] { 72, 6 },
			new int[] { 73, 4 },
			new int[] { 74, 4 }
		});
		// The list is not empty. It holds one {-1, -1} pair, so a reader of this entry still finds
		// one element.
		routes.Add(AssetPaths.Get(-1128951702), new List<int[]>
		{
			new int[] { -1, -1 }
		});
		// As in BuildCharacterRoutes, a new dictionary is returned on each call.
		return routes;
	}
	
}
