/*
 * Static entry points for writing scores, reading scores and unlocking awards, plus listener
 * registration on a single instance. As written, WriteScore only logs a message and ReadScore
 * leaves its ref arguments as passed.
 */
using UnityEngine;

public class ZAwardManager 
{
	public enum AwardEnums
	{
		AWARD_HOPPY_GO_LUCKY,
		AWARD_3D_COLLECTOR,
		AWARD_DLC_FLYER
	}
	

	public static void WriteScore(uint board, uint score)
	{
		Debug.Log("Award Manager Write Score");
	}
	
	public static void ReadScore(uint rank, ref string name, ref uint score)
	{
	}
	
	public static void UnlockAward(uint id)
	{
	}
	
	public void Register(ZIAwardListener listener)
	{
	}	
	
	private static readonly ZAwardManager m_Instance = new ZAwardManager();

	private ZAwardManager()
	{

	}
	
	public static ZAwardManager m_InstanceRef
	{
		get { return m_Instance;}
	}
}
