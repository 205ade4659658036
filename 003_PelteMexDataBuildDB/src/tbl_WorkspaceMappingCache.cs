namespace PelteMex.Data.BuildDB
{
}
