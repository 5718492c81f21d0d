// Stand-in for the Facebook SDK: ButtonUI names its namespace in a using and calls nothing in it.
namespace Facebook.Unity { }
