/// <summary>
/// Arithmetic operation of an equation: sum, minus or multiplication.
/// </summary>
public enum mathEquationType {
	sum,
	minus,
	multiplication
}
