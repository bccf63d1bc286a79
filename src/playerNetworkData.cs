namespace pongxbox
{
    //a paddle location read from the network
    public class playerNetworkData
    {
        /// <summary>
        /// Whatever float arrives is stored as given; nothing checks its range.
        /// </summary>
        public float location;

        public playerNetworkData(float location)
        {
            this.location = location;
        }
    }
}
