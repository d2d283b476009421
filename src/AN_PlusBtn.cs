/*
 * Declares three enums: two serializable option sets for a button's annotation and size, and
 * GameState numbering screens 1 through 8.
 */
using UnityEngine;







[System.Serializable]
public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE
}

[System.Serializable]
public enum AN_PlusBtnSize {
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}

public enum GameState
{
	MENU = 1,
	GAME_PLAY = 2,
	LEVEL_COMPLETE = 3,
	LEVEL_FAIL = 4,
	SETTINGS = 5,
	STORE_PAGE = 6,
	LEVEL_SELECTION = 7,
	OTHERS = 8
	
}
