/*
 * Describes another player's hidden weapon as a layer, a current layer and a list of skill
 * entries. The layer and curLayer values are ints in memory but travel through writeShort and
 * readShort. The skills list is a count followed by one HiddenWeaponSkillInfo bean per entry.
 */
using System;
using System.Collections.Generic;
using MU.Data;
namespace MU.Data.Net{
    public class OthersHiddenWeaponInfo:Bean{
        //hide layer
        private int _layer;

        public int layer{
            get{
                return _layer;
            }
            set {
                _layer = value;
            }
        }
        //hide curLayer
        private int _curLayer;

        public int curLayer{
            get{
                return _curLayer;
            }
            set {
                _curLayer = value;
            }
        }
        //hide skills
        private List<HiddenWeaponSkillInfo> _skills=new List<HiddenWeaponSkillInfo>();

        public List<HiddenWeaponSkillInfo> skills{
            get{
                return _skills;
            }
            set {
                _skills = value;
            }
        }

        protected override bool writing(){
            // Both layer values go through the same short-sized write as the list count rather
            // than writeInt, so reading must also use readShort for them.
            writeShort(layer);
            writeShort(curLayer);
            writeShort(skills.Count);
            for (int i=0; i<skills.Count; i++){
                    writeBean(skills[i]);
            }
            return true;
        }
        
        protected override bool reading(){
            layer=readShort();
            curLayer=readShort();
            int skillsLength=readShort();
            for(int i=0; i<skillsLength; i++){
            		// Each entry is decoded by HiddenWeaponSkillInfo's own reading and then
            		// appended. A count of 3 adds three entries.
            		skills.Add(readBean<HiddenWeaponSkillInfo>());
           	}
            
            return true;
        }
    }
}
