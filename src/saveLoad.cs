/*
 * Writes and reads a savedGameData as XML under Application.persistentDataPath. Because the
 * in-memory arrays are marked XmlIgnore, SaveToFile first copies each of them into a flat saved
 * array, and LoadFromFile copies the flat arrays back using the same loop nesting. Both sides must
 * therefore keep identical element order and array shapes. Files whose version differs from
 * currentVersion are refused, and any exception on either side is logged and reported as false or
 * null rather than thrown.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

[System.Serializable]
public class saveLoad {
	//Filename
	public string defaultFilename = "savegame.frz";
	/// <summary>
	/// Stamped into every save and compared on load; set only by the constructor.
	/// </summary>
	private int currentVersion;
	
	public saveLoad ()
	{
		currentVersion = 5;
	}
	
	/// <summary>
	/// Mutates obj, setting its version and replacing each saved array before writing; the target
	/// file is created or overwritten, and true is returned only after serialization completes.
	/// </summary>
	public bool SaveToFile (savedGameData obj, string filename)
	{
		string path = null;
		path = Application.persistentDataPath + "/" + filename;
		
		try
		{
			
			obj.version = currentVersion;
			
			var dataList = new ArrayList();
			// Flattens row-major with the last index fastest: metaScores[1,2,0] lands at 1*63 +
			// 2*3 + 0 = 69 of 441 entries.
			for(var i1=0; i1 < obj.metaScores.GetLength(0); i1++)
				for(var i2=0; i2 < obj.metaScores.GetLength(1); i2++)
					for(var i3=0; i3 < obj.metaScores.GetLength(2); i3++)
					  	dataList.Add(obj.metaScores.GetValue(i1, i2, i3));
			// ToArray(typeof(bool)) builds a bool-typed array, so the as cast yields a bool[];
			// dataList is cleared so the next array starts again at index 0.
			obj.savedMetaScores = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();
			
			// Same ordering in two dimensions: totalScores[2,5] lands at 2*21 + 5 = 47 of 147
			// entries.
			for(var i1=0; i1 < obj.totalScores.GetLength(0); i1++)
				for(var i2=0; i2 < obj.totalScores.GetLength(1); i2++)
					dataList.Add(obj.totalScores.GetValue(i1, i2));
	
	    	obj.savedTotalScores = dataList.ToArray(typeof(int)) as int[];
			dataList.Clear();
			
			for(var i1=0; i1 < obj.levelsComplete.GetLength(0); i1++)
				for(var i2=0; i2 < obj.levelsComplete.GetLength(1); i2++)
					dataList.Add(obj.levelsComplete.GetValue(i1, i2));
			
			obj.savedLevelsComplete = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();

			for(var i1=0; i1 < obj.friendLock.GetLength(0); i1++)
					dataList.Add(obj.friendLock[i1]);
			
			obj.savedFriendLock = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();
			
			for(var i1=0; i1 < obj.rocketLock.GetLength(0); i1++)
					dataList.Add(obj.rocketLock[i1]);
			
			
			obj.savedRocketLock = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();

			for(var i1=0; i1 < obj.tutorialMessage.GetLength(0); i1++)
					dataList.Add(obj.tutorialMessage[i1]);
			
			obj.savedTutorialMessage = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();


			for(var i1=0; i1 < obj.textMessage.GetLength(0); i1++)
					dataList.Add(obj.textMessage[i1]);
			
			obj.savedTextMessage = dataList.ToArray(typeof(bool)) as bool[];
			dataList.Clear();


			for(var i1=0; i1 < obj.rocketMessage.GetLength(0); i1++)
					dataList.Add(obj.rocketMessage[i1]);
			obj.savedRocketMessage = dataList.ToArray(typeof(bool)) as bool[];
			
			//Serializing Process
			
			XmlSerializer _XmlS = new XmlSerializer(typeof(savedGameData));
			using(StreamWriter _SW = new StreamWriter(path)){
		 	 	_XmlS.Serialize(_SW, obj);
			}
			
			Debug.Log("Save Complete");
			
			return true;
		}
		catch (System.Exception e)
		{
			Debug.LogError("Error Saving File: " + e);
		}
		return false;
	}
	
	
	public savedGameData LoadFromFile (string filename)
	{
		//Load the file and return the game data once serialized
		
		string path = null;
		path = Application.persistentDataPath + "/" + filename;
		//-----Load Scores from file
		
		
		try
		{
			// A missing file is not treated as an error: it only logs and falls through to return
			// null.
			if (File.Exists(path))
			{
				XmlSerializer _XmlS = new XmlSerializer(typeof(savedGameData));
				savedGameData obj;
				// The reader's XmlResolver is null, so no external resources are fetched while
				// parsing.
				using(StreamReader _SR = new StreamReader(path))
				using(XmlReader _XR = XmlReader.Create(_SR, new XmlReaderSettings { XmlResolver = null }))
				{
		  	  		obj = (_XmlS.Deserialize(_XR) as savedGameData);
				}
				
				//Check for new version
				if (obj.version != currentVersion)
				{
					// Any version other than currentVersion, older or newer, yields null instead
					// of a partial conversion.
					Debug.Log("Old version is found.");
					return null;
				}
				
				// The serializer builds obj through the parameterless constructor, so the
				// XmlIgnore arrays already have the shapes declared in savedGameData. Flat data is
				// copied into them in save order, with i as the running flat index, reset before
				// each array. A saved array that is missing or shorter than that shape throws,
				// which is caught below and returns null.
				var i=0;
				//-----Copy data to obj
				for (var i1=0;i1<obj.metaScores.GetLength(0);i1++)
					for (var i2=0;i2<obj.metaScores.GetLength(1);i2++)
						for (var i3=0;i3<obj.metaScores.GetLength(2);i3++, i++)
							obj.metaScores[i1,i2,i3] = obj.savedMetaScores[i];
					
				i=0;
				
				for (var i1=0;i1<obj.totalScores.GetLength(0);i1++)
					for (var i2=0;i2<obj.totalScores.GetLength(1);i2++, i++)
						obj.totalScores[i1,i2] = obj.savedTotalScores[i];
				
				i=0;
				
				for (var i1=0;i1<obj.levelsComplete.GetLength(0);i1++)
					for (var i2=0;i2<obj.levelsComplete.GetLength(1);i2++, i++)
						obj.levelsComplete[i1,i2] = obj.savedLevelsComplete[i];
				i=0;
				for (var i1=0;i1<obj.friendLock.GetLength(0);i1++, i++)
					obj.friendLock[i1] = obj.savedFriendLock[i];
				
				i=0;
				for (var i1=0;i1<obj.rocketLock.GetLength(0);i1++, i++)
					obj.rocketLock[i1] = obj.savedRocketLock[i];
				i=0;
				for (var i1=0;i1<obj.tutorialMessage.GetLength(0);i1++, i++)
					obj.tutorialMessage[i1] = obj.savedTutorialMessage[i];


				i=0;
				for (var i1=0;i1<obj.textMessage.GetLength(0);i1++, i++)
					obj.textMessage[i1] = obj.savedTextMessage[i];


				i=0;
				for (var i1=0;i1<obj.rocketMessage.GetLength(0);i1++, i++)
					obj.rocketMessage[i1] = obj.savedRocketMessage[i];

				Debug.Log("Load Complete");
				
				return obj;
			}
			else
			{
				Debug.Log("No Save Game File is found.");
			}
		}
		catch (System.Exception e)
		{
			Debug.LogError("Error Loading from File: " + e);
		}
		
		return null;
	}
	//---End LoadFromFile

}
