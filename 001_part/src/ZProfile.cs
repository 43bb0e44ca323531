/*
 * Holds player profiles (audio and display settings, challenges and achievement flags) and saves
 * or loads them as one XML file through XmlSerializer. Each public field of Profile becomes an
 * element, except name, which is written as an attribute. In the XML, the root element is
 * ProfileCollection, which holds a Profiles element with one Profile element per entry. Both
 * classes rely on their default parameterless constructors, which XmlSerializer needs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class Profile 
{
  [XmlAttribute("name")]
  public string name;

  public float m_MusicVolume;
  public float m_FxVolume;
  public bool m_bHyperControls;
  public float m_OverScan;
  public float m_OverScanOffset_X;
  public float m_OverScanOffset_Y;
  public uint m_Challenges;
  public int m_GammaSetting;

  // achievement code

  public int ach_score;
  public int ach_numberOfClassicBeaten;
  public bool ach_playedClassic;
  public bool ach_playedTwin;
  public bool ach_playedBattle;
  public bool ach_playedRescue;
  public bool ach_playedTile;
  public bool ach_playedPaint;
  public bool ach_playedFreakout;
  public bool ach_clearedPaint;
  public bool ach_beatOne;
  public bool ach_beatFive;
  public bool ach_completedBattleRoyale;
  public bool ach_playedCV;
  public bool ach_playedContra;
  public bool ach_playedHyper;
  public bool ach_postedSN;
  public bool ach_startedCredit;
  public bool ach_8Bit;
  public bool ach_hyper;
  public bool ach_contra;
  public bool ach_cv;
  public bool ach_ddr;

  public bool Unlocked_Contra;

};

[XmlRoot("ProfileCollection")]
public class ProfileContainer
{
  [XmlArray("Profiles"), XmlArrayItem("Profile")]
  public List<Profile> Profiles = new List<Profile>();

  public void Save(string path)
  {
    var serializer = new XmlSerializer(typeof(ProfileContainer));
    // FileMode.Create overwrites any existing file, so a save always replaces the whole
    // collection.
    using (var stream = new FileStream(path, FileMode.Create))
    {
      serializer.Serialize(stream, this);
    }
  }

  public static ProfileContainer Load(string path)
  {
    var serializer = new XmlSerializer(typeof(ProfileContainer));
    // FileMode.Open throws if the file does not exist, and malformed XML makes Deserialize throw;
    // callers must handle both.
    using (var stream = new FileStream(path, FileMode.Open))
    {
      return serializer.Deserialize(stream) as ProfileContainer;
    }
  }
}
