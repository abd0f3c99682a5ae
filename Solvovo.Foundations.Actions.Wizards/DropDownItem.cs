/*
 * Pairs a Scalar value with a display name, both fixed at construction and exposed read-only.
 */
using Solvovo.Foundations.FoundationBlocks;

namespace Solvovo.Foundations.Actions.Wizards {
internal class DropDownItem {
	
	Scalar _scalar;
	
	string _name;
	
	/// <summary>
	/// Both arguments are stored unchecked, so a null passed here comes back from its property.
	/// </summary>
	public DropDownItem(Scalar scalar, string name){
		_scalar=scalar;
		_name=name;
	}

	
	public Scalar Scalar{
		get{return _scalar;}
	}
	
	public string Name{
		get{return _name;}
	}

}
}
