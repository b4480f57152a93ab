/*
 * Parses a level-sequence XML resource and answers queries about its tiers and levels. Start loads
 * the TextAsset named "levelSequence", parses it into xml and fills tierOrder. getLevelOrder fills
 * order for one named tier, and getLevel and getOrder read that array, so getLevelOrder must run
 * first. UnlockLevel edits atLevel and unlock attributes in the parsed document, and later calls
 * to getTierOrder or getLevelOrder read those edited values.
 */
using System;
using UnityEngine;
using System.Xml;

public class SequenceLoader : MonoBehaviour {

    public bool useXMLFile = true;
    public string[] order;
    public TextAsset xmlFile;
    private XmlDocument xml;
    private XmlNodeList levels, tiers;
    public String[] levelOrder;
    public int atLevel = 0;
    /// <summary>
    /// Four slots, filled in document order, one for each Tier element: the tier's name if it is
    /// unlocked, or "0" if it is locked.
    /// </summary>
    public string[] tierOrder = new string[4];
    
	void Start () {
        xmlFile = Resources.Load("levelSequence") as TextAsset;
	    LoadXML();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Loads XML Files
    void LoadXML() {
        if (useXMLFile) {
            xml = new XmlDocument();
            // With no resolver, loading does not fetch external entities or DTDs named in the XML.
            xml.XmlResolver = null;
            xml.LoadXml(xmlFile.ToString());
            
        }
        getTierOrder();
    }

    public string[] getOrder() {
        return order;
    }
    //Returns a level in the order
    public String getLevel(int lvl) {
        // Any out-of-range index, negative ones included, gives an empty string instead of
        // throwing.
        if (lvl < order.Length && lvl >= 0)
            return order[lvl];
        return string.Empty;
    }


    public String[] getTierOrder() {

        tiers = xml.GetElementsByTagName("Tier");
        int i = 0;
        foreach (XmlNode Tier in tiers) {
			
            if (Tier.Attributes["unlock"].Value.Equals("1")) {
                tierOrder[i++] = Tier.Attributes["name"].Value;

            }
            else {
                tierOrder[i++] = "0";
            }
        }

        return tierOrder;
    }

    public String[] getLevelOrder(string tierName) {
        tiers = xml.GetElementsByTagName("Tier");

        foreach (XmlNode Tier in tiers) {
			
            if (Tier.Attributes["name"].Value.Equals(tierName)) {
                // The order attribute is 1-based, so a level with order="1" goes into order[0],
                // and size sets the array length.
                int lvls = Convert.ToInt32(Tier.Attributes["size"].Value);
                atLevel = Convert.ToInt32(Tier.Attributes["atLevel"].Value); //keep track of unlocked level
				
                order = new string[lvls];
                levels = Tier.ChildNodes;
				
                foreach (XmlNode level in levels) {
                    int orderPosition = Convert.ToInt32(level.Attributes["order"].Value) - 1;
                    string lvl = level.InnerText;
					
                    order[orderPosition] = lvl;
                }
                // Only the first tier with a matching name is read. If no tier matches, order
                // keeps whatever it held before.
                break;
            }
        }
        return order;
    }
    
    
    /// <summary>
    /// Returns 1 if the level is found and 0 otherwise. If its order is not size and is at least
    /// atLevel, atLevel becomes the order of children[j+1], so children must be listed in order.
    /// If its order is size, the next tier, if any, is unlocked.
    /// </summary>
    public int UnlockLevel(String levelName) {
        tiers = xml.GetElementsByTagName("Tier");
        for (int i = 0; i < tiers.Count; i++) {
            levels = tiers[i].ChildNodes;
            for (int j = 0; j < levels.Count; j++) {
                if (levelName.Equals(levels[j].InnerText)) {
                    // Example: in a tier with size="3" and atLevel="1", finishing the level with
                    // order "1" passes both tests ("1" is not "3", and 1 >= 1), so atLevel becomes
                    // the next child's order, "2". Finishing order "3" matches size, so the
                    // following tier's unlock becomes "1" unless this is the last tier. The order
                    // and size test compares strings, not numbers.
                    if (!levels[j].Attributes["order"].Value.Equals(tiers[i].Attributes["size"].Value)
					    && Convert.ToInt32(levels[j].Attributes["order"].Value) >= Convert.ToInt32(tiers[i].Attributes["atLevel"].Value))
				{
                        tiers[i].Attributes["atLevel"].Value = levels[j+1].Attributes["order"].Value;
						
					}
					else if (levels[j].Attributes["order"].Value.Equals(tiers[i].Attributes["size"].Value) && i != tiers.Count - 1) {
						tiers[i + 1].Attributes["unlock"].Value = "1";
						
					}
						
                    // Returns 1 whenever the name is found, even when no attribute changed.
                    return 1;
                }
            }
        }
        return 0;
    }

    //If you need it later on
    public String GetThisTier(String levelName) {
        
        // Gives the name of the first tier that has a child whose text equals levelName, or an
        // empty string if none does.
        tiers = xml.GetElementsByTagName("Tier");
        for (int i = 0; i < tiers.Count; i++) {
            levels = tiers[i].ChildNodes;
            for (int j = 0; j < levels.Count; j++) {
                if (levelName.Equals(levels[j].InnerText)) {
                    return tiers[i].Attributes["name"].Value;
                }
            }
        }
      
        return string.Empty;

    }
}
