/*
 * Raised by FaceBookAPI once the signed-in player's profile fields are stored.
 */
public delegate void FacebookMyData();
