/*
 * Names the action to take after verifying a password.
 */
namespace Keeper.ViewModels;

/// <summary>
/// None is zero, so an unset value reads as None.
/// </summary>
public enum VerifyPasswordActionEnum { None, GOTO_IMAGE_ZONE, GOTO_NOTE_ZONE, RESET_PASSWORD }
