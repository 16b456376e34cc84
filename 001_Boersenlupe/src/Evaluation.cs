using System.Collections.Generic;

namespace Boersenlupe
{
    public class Evaluation
    {
        public List<Share> shares;
        public List<Index> indices;
    }
}
