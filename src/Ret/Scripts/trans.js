// item tables: filled later
