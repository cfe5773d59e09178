/*
 * Holds saved game progress in two forms: fixed-shape arrays the game works with, marked
 * XmlIgnore, and flat arrays plus a version stored as XML attributes, which saveLoad fills from
 * those arrays and copies back into them.
 */
using UnityEngine;
using System.Xml.Serialization;


[System.Serializable]
public class savedGameData  {
     
    //Variable varried to send to the outside world
    
    [XmlIgnore]
    public bool[,,] metaScores = new bool[7,21,3];
    
    [XmlIgnore]
    public int[,] totalScores = new int[7,21];
    
    [XmlIgnore]
    public bool[,] levelsComplete = new bool[7,21];
    
	[XmlIgnore]
	public bool[] friendLock = new bool[10];
	
	[XmlIgnore]
	public bool[] rocketLock = new bool[10];

	[XmlIgnore]
	public bool[] tutorialMessage = new bool[20];

	[XmlIgnore]
	public bool[] textMessage = new bool[20];

	[XmlIgnore]
	public bool[] rocketMessage = new bool[5];
     
     //Variable used to save information in the script itself
     
     [XmlAttribute("Version")]
     public int version;
     
     /// <summary>
     /// Stored under the attribute name Data; holds metaScores flattened to 7 × 21 × 3 = 441
     /// values.
     /// </summary>
     [XmlAttribute("Data")]
     public bool[] savedMetaScores;
     
     /// <summary>
     /// Flattened totalScores, 7 × 21 = 147 values.
     /// </summary>
     [XmlAttribute("TotalScores")]
     public int[] savedTotalScores;
     
     [XmlAttribute("LevelsComplete")]
     public bool[] savedLevelsComplete;
	 
	 [XmlAttribute("FriendLock")]
	 public bool[] savedFriendLock;
	 
	 [XmlAttribute("RocketLock")]
	 public bool[] savedRocketLock;

	[XmlAttribute("TutorialMessage")]
	public bool[] savedTutorialMessage;

	[XmlAttribute("TextMessage")]
	public bool[] savedTextMessage;

	[XmlAttribute("RocketMessage")]
	public bool[] savedRocketMessage;
}
