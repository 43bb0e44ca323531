/*
 * Looks up credits text. StringId names each credit line, grouped by section into headers, titles
 * and names. GetCreditsString uses the enum's numeric value as an index into
 * ZCreditsStrings.m_CreditsStrings, so the enum's order must match that table entry for entry.
 * Adding, removing or reordering a value shifts every later lookup. The instance property exposes
 * a single object, although the lookup itself is static.
 */
using UnityEngine;

public class ZCreditsManager
{
	public enum StringId
	{
		C_TestString,
		C_THINGS,
		
		C_PublishedHeader,
		C_GarvetraHeader,
		C_GarvetraPresidentTitle,
		C_GarvetraPresident,
		C_GarvetraDirectorTitle,
		C_GarvetraDirector,
		C_GarvetraProducerTitle,
		C_GarvetraProducer,
		C_GarvetraAssociateTitle,
		C_GarvetraAssociate,
		C_GarvetraMarketingTitle,
		C_GarvetraMarketing,
		C_GarvetraBusinessTitle,
		C_GarvetraBusiness,
		C_GarvetraCoordinatorTitle,
		C_GarvetraCoordinator,
		
		C_MusicSection,
		C_MusicLamentTrack,
		C_MusicLamentCredit,
		C_MusicZombieTracks,
		C_MusicZombieCredit,
		
		C_DevelopedHeader,
		C_ZombieHeader,
		C_ZombieCEOTitle,
		C_ZombieCEO,
		C_ZombieFinancialTitle,
		C_ZombieFinancial,
		C_ZombieExecProdTitle,
		C_ZombieExecProd,
		C_ZombieOfficeTitle,
		C_ZombieOffice,
		C_ZombieTechnicalTitle,
		C_ZombieTechnical,
		C_ZombieSeniorTitle,
		C_ZombieSenio,
		C_ZombieEngineerTitle,
		C_ZombieEngineer,
		C_ZombieProgrammersTitle,
		C_ZombieProgrammer,
		C_ZombieProducerTitle,
		C_ZombieProducer,
		C_ZombieAPTitle,
		C_ZombieAP,
		C_ZombieDesignTitle,
		C_ZombieDesign,
		C_ZombieAudioTitle,
		C_ZombieAudio,
		C_ZombieLeadArtistTitle,
		C_ZombieLeadArtist,
		C_ZombieNickTitle,
		C_ZombieNick,
		C_Zombie3DArtTitle,
		C_Zombie3DArt,
		C_ZombieAnimatorTitle,
		C_ZombieAnimator,
		C_ZombieConceptTitle,
		C_ZombieConcept,
		C_ZombieQATitle,
		C_ZombieQA,
		C_ZombieProdAssistTitle,
		C_ZombieProdAssist,
		
		C_OpenSourceFont,
		C_OpenSourceFont02,
		C_OpenSourceFont03,
		C_OpenSourceFont04,
		C_OpenSourceFont05,
		C_OpenSourceFont06,
		C_OpenSourceCode,
		C_OpenSourceCode02,
		C_OpenSourceCode03,
		
		/// <summary>
		/// Like every other value, its number is used as a table index, so the table needs an entry
		/// at this position too.
		/// </summary>
		EMPTY_STRING,
	}
	
	public static string GetCreditsString(StringId id)
	{
		
		// For example, C_TestString reads entry 0 and C_THINGS entry 1; an id beyond the table's
		// end throws.
		return ZCreditsStrings.m_CreditsStrings[ (uint)id];
	}
	
	private ZCreditsManager() {}
	
	private static readonly ZCreditsManager m_Instance = new ZCreditsManager();
	
	public static ZCreditsManager m_InstanceRef
	{
		get { return m_Instance;}
	}		
}
