// Stand-in for 2D Toolkit's tk2dSpriteCollectionData: only named by tk2dRuntime.ISpriteCollectionForceBuild.
public class tk2dSpriteCollectionData { }
