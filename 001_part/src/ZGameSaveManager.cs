/*
 * Packs the shared player profile into a fixed 8-byte record and unpacks such a record back into
 * the same profile. Bytes 0 and 1 are a version marker, and bytes 2 to 5 hold music volume,
 * effects volume, a controls flag and overscan. Bytes 6 and 7 hold gamma as a magnitude plus a
 * sign flag. A load writes to the profile only when both the byte count and the marker match;
 * otherwise it logs and leaves the profile unchanged. Only the singleton instance can be created,
 * and the load and save entry points are static.
 */
using UnityEngine;


public class ZGameSaveManager
{
    /// <summary>
    /// These are written as the first two bytes and compared on load, so changing either makes
    /// earlier records fail the version check.
    /// </summary>
    private static byte VersionByte0 = 0xff; //255
    private static byte VersionByte1 = 0xfd; //253
    private static int m_SaveGameSize = 8;

    private static readonly ZGameSaveManager m_Instance = new ZGameSaveManager();
    private ZGameSaveManager()
    {
    }
    public static ZGameSaveManager m_InstanceRef 
    { 
        get
        {
            return m_Instance;
        }
    }
    
    public void Register(ZIGameSaveListener listener)
    {
    }
    
    public static void AutoSaveAsync()
    {
        ConvertProfileToByte(ZGameStateManager.m_InstanceRef.m_ProfileData);
    }
    
    public static void AutoLoadAsync()
    {
    }
    
    public static bool AutoLoadBlocking()
    {
        return false;
    }

    public static void ReadSaveGameComplete(int count, byte[] buffer)
    {
        if(count == m_SaveGameSize)
        {
            Debug.Log("My count was 8 and I am loading the Profile");
            CheckBuffer(buffer);
            byte versionByte0 = buffer[0];
            byte versionByte1 = buffer[1];
            if(versionByte0 == VersionByte0 && versionByte1 == VersionByte1)
            {
                // Percentages map back to floats, so byte 75 gives 0.75.
                ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume = (((float)buffer[2])/100.0f);
                ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume = (((float)buffer[3])/100.0f);

                if(buffer[4] > 0)
                {
                    ZGameStateManager.m_InstanceRef.m_ProfileData.m_bHyperControls = true;
                }
                else
                {
                    ZGameStateManager.m_InstanceRef.m_ProfileData.m_bHyperControls = false;
                }

                ZGameStateManager.m_InstanceRef.m_ProfileData.m_OverScan = (((float)buffer[5])/100.0f);

                byte gammaValue = buffer[6];
                byte gammaDir =  buffer[7];

                if (gammaDir > 0)
                {
                    ZGameStateManager.m_InstanceRef.m_ProfileData.m_GammaSetting = gammaValue;
                }
                else
                {
                    // A direction byte of 0 means non-positive, so bytes 3 and 0 load as gamma -3.
                    ZGameStateManager.m_InstanceRef.m_ProfileData.m_GammaSetting = (-gammaValue);
                }
            }
            else
            {
                Debug.Log("Save version mismatch");
            }
        }
        else
        {
            Debug.Log("Save Game Invalid");
        }

    }

    private static void ConvertProfileToByte(ZPlayerProfileData profile)
    {
        Debug.Log("ConvertProfileToByte");
        byte[] thisArray = new byte[m_SaveGameSize];             
        thisArray[0] = VersionByte0;
        thisArray[1] = VersionByte1;
        // Volumes are stored as whole percentages truncated toward zero, so 0.756 becomes 75 and
        // reloads as 0.75.
        thisArray[2] = (byte)((int)(profile.m_MusicVolume * 100.0f));
        thisArray[3] = (byte)((int)(profile.m_FxVolume * 100.0f));

        if(profile.m_bHyperControls)
        {
            thisArray[4] = 1;
        }
        else
        {
            thisArray[4] = 0;
        }

        thisArray[5] = (byte)((int)(profile.m_OverScan * 100.0f));
        // Gamma is clamped to the range -10 to 10 in the profile itself before packing; zero takes
        // the else branch, is stored as 0,0 and reloads as 0.
        if(profile.m_GammaSetting > 0)
        {
            if (profile.m_GammaSetting > 10)
                profile.m_GammaSetting = 10;
            thisArray[6] = (byte)profile.m_GammaSetting;
            thisArray[7] = 1;
        }
        else
        {
            if (profile.m_GammaSetting < -10)
                profile.m_GammaSetting = -10;
            thisArray[6] = (byte)(-(profile.m_GammaSetting));
            thisArray[7] = 0;
        }
        CheckBuffer(thisArray);
    }

    private static void CheckBuffer(byte[] thisArray)
    {
        // Logs the buffer as space-separated decimal byte values, such as "255 253 75 ...".
        string outString = string.Empty;
        Debug.Log("Check Buffer");
        //We're error checking here!
        for (int i = 0; i < thisArray.Length; i++)
        {
            outString = outString + thisArray[i].ToString() + " ";
        }
        outString += "\n";
        Debug.Log(outString);
    }
}
