/*
 * Option sets for texture sequences: frame source, load timing, looping, sound start trigger and
 * render target, most with explicit numeric values.
 */
using UnityEngine;

public enum TextureSequenceAtlasType
{
	Starling
}
public enum TextureSequenceLoadTarget
{
	none 		= 0,
	manual 		= 10,
	atlas 		= 20,
	fromResourcesFolder 		= 30,
	fromExternalFolder 		= 40,
}
public enum TextureSequenceLoop
{
	none = 0,
	loop = 1,
	pingPong = 2,
	
}
public enum TextureSequenceSoundStart
{
	none 		= 0,
	byFrame 		= 10,
	byTime 		= 20,
	
}
public enum TextureSequenceLoadType
{
	atStart, 
	atShow
	
}
public enum TextureSequenceTarget
{
	material = 1,
	guiTexture = 2,
}
