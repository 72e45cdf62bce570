/// <summary>
/// Three feature kinds, numbered 0 to 2 in the order listed.
/// </summary>
public enum balloonsFeaturesTypes {
  time_down,
  all_current_color,
  balloons_health
}
