/*
 * Orders transforms for drawing, where a negative result puts childA first. Cube and Interactive
 * objects come before Tile and Goal objects, and Goal objects come before Tile objects. Remaining
 * pairs go by ascending gridY, then Environment objects first, then cubes first; otherwise the
 * pair is equal. Objects reaching the row check need a Grid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DepthSorting : IComparer<Transform> {
  public int Compare(Transform childA, Transform childB) {
    //tiles
    bool childAtileObj = false;    
    if(childA.tag.IndexOf("Tile") != -1) {
      childAtileObj = true;
    }
    bool childBtileObj = false;    
    if(childB.tag.IndexOf("Tile") != -1) {
      childBtileObj = true;
    }

    bool childAgoalTileObj = false;    
    if(childA.tag.IndexOf("Goal") != -1) {
      childAgoalTileObj = true;
    }
    
    bool childBgoalTileObj = false;    
    if(childB.tag.IndexOf("Goal") != -1) {
      childBgoalTileObj = true;
    }

    // A goal sorts before a plain tile, in either argument order.
    if(childAtileObj && childBgoalTileObj) {
      return 1;
    }
    if(childAgoalTileObj && childBtileObj) {
      return -1;
    }

    bool childACubeObj = false;    
    if(childA.tag.IndexOf("Cube") != -1 || childA.tag.IndexOf("Interactive") != -1) {
      childACubeObj = true;
    }    
    
    bool childBCubeObj = false;    
    if(childB.tag.IndexOf("Cube") != -1 || childB.tag.IndexOf("Interactive") != -1) {
      childBCubeObj = true;
    }


    // Cubes sort ahead of both tiles and goals.
    if(childAtileObj && childBCubeObj) {
      return 1;
    }
    if(childACubeObj && childBtileObj) {
      return -1;
    }

    if(childACubeObj && childBgoalTileObj) {
      return -1;
    }
    if(childBCubeObj && childAgoalTileObj) {
      return 1;
    }


	//checking grid y pos
	Grid childAGrid = (Grid)childA.GetComponent("Grid");
	Grid childBGrid = (Grid)childB.GetComponent("Grid");


    // The lower row comes first: A at gridY 2 and B at gridY 5 returns -1.
    if(childBGrid.gridY < childAGrid.gridY) {
      return 1;
    }
    if(childBGrid.gridY > childAGrid.gridY) {
      return -1;
    }
    // Within one row, Environment objects come first, then cubes.
    bool childAbridgeObj = false;    
    if(childA.tag.IndexOf("Environment") != -1) {
      childAbridgeObj = true;
    }
    bool childBbridgeObj = false;    
    if(childB.tag.IndexOf("Environment") != -1) {
      childBbridgeObj = true;
    }
    if(childAbridgeObj && !childBbridgeObj) {
      return -1;
    }
    if(!childAbridgeObj && childBbridgeObj) {
      return 1;
    }
    if(childACubeObj && !childBCubeObj) {
      return -1;
    }
    if(!childACubeObj && childBCubeObj) {
      return 1;
    }

    return 0;
  }
}
