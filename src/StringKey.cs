/*
 * Each property returns one constant lowercase key string, so every caller of a property gets the
 * same spelling.
 */
using UnityEngine;

public static class StringKey {
	public static string CostumeID	{ get { return "costume_id"; } }
	public static string CostumeTable	{ get { return "costume_table"; } }
	public static string CostumeCount	{ get { return "costume_count"; } }
	public static string HeartCount		{ get { return "heart_count"; } }
	public static string BestScore		{ get { return "best_score"; } }
	public static string SyncScore		{ get { return "sync_score"; } }
	public static string AdCount		{ get { return "ad_count"; } }
}
