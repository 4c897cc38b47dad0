/*
 * The direction a train takes through a track section; Stoper sets the section up for it.
 * Straight is the direction outside the four curve cases.
 */
public enum DriveType { FrontLeft, FrontRight, RearRight, RearLeft, Straight }
