// Stand-in for the product's TormeraComponents library: only the members that this program uses.
// (The favourites types are in Part3.cs.)
