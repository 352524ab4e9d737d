// Stand-in of Fungus's Flowchart: a block is only its name, kept while it runs.
// Fungus's commands are not rebuilt, so a block runs until it is stopped.
using System.Collections.Generic;
using UnityEngine;

namespace Fungus {
    public class Flowchart : MonoBehaviour {
        public List<string> runningBlocks = new List<string>();

        public void ExecuteBlock(string blockName) {
            runningBlocks.Add(blockName);
        }

        public void StopAllBlocks() {
            runningBlocks.Clear();
        }
    }
}
