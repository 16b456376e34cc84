/*
 * Holds a share list that starts empty and an index list that starts null.
 */
using System.Collections.Generic;

namespace Boersenlupe
{
    public class Evaluation
    {
        public List<Share> shares = new List<Share>();
        public List<Index> indices;
    }
}
