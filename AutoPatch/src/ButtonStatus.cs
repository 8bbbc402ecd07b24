namespace AutoPatch
{
  /// <summary>
  /// 按钮状态
  /// </summary>
  public enum ButtonStatus
  {
    Normal,
    Hover,
    Down
  }
}
